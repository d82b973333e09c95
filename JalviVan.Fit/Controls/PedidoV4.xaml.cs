/*
 * Shows one pre-sale order, read from an XML movement element, as a header plus a scrollable list
 * of product rows, and lets the operator import it into the current movement or cancel it. The
 * host calls Registro_PreencherPedido first: it stores the order id in IdMovPreVendaOnline, keeps
 * the XML element in TxtIdPedido.Tag and the buyer document in TxtCliente.Tag, and builds one
 * button per product through RetornaGridReg_Item. Import (button or F1) reads those tags back,
 * checks the buyer against IdCadastro and hands off to Registro_ConfirmarImportacao, which imports
 * the order and then records Finalizado on Retaguarda before raising OnFinalizar. Cancel (button
 * or Delete) asks for a confirmation and a permission login, records Cancelado and raises
 * OnFechar. The host-set properties IdCadastro, DocCadastro, IdTransp, IdTabPreco, IdVendedor and
 * IdMov describe the movement the order is imported into.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Media;
using System.Xml.Linq;
using TorleRix.Util;
using JalviVan.Fit.Classe.code;
using JalviVan.Fit.Code;
using static JalviVan.Fit.Classe.code.clCadastro;
using static JalviVan.Fit.Classe.code.clMovimentacao;
using static JalviVan.Fit.Code.Configuracoes;

namespace JalviVan.Fit.Controls
{
    /// <summary>
    /// Interação lógica para PedidoV4.xaml
    /// </summary>
    public partial class PedidoV4 : UserControl
    {
        public PedidoV4()
        {
            InitializeComponent();

            // Runs after InitializeComponent, which builds the named XAML elements of the control
            // passed in here.
            Cor_PDV.InicializarCores(this);
        }

        #region PROPRIEDADES E VARIÁVEIS
        /// <summary>
        /// Context of the movement the order is imported into; the host sets these and
        /// Registro_ConfirmarImportacao copies them into the import request, while IdCadastro is
        /// also compared with the order's buyer before importing.
        /// </summary>
        public int IdCadastro { get; set; }
        /// <summary>
        /// Stores the document as given but reads back only its alphanumeric characters, so a value
        /// such as "12.345-6" comes back as "123456".
        /// </summary>
        public string DocCadastro { get { return Converte.ToAlphaNumericString(doccadastro); } set { doccadastro = value; } }
        public int IdTransp { get; set; }
        public int IdTabPreco { get; set; }
        public int IdVendedor { get; set; }
        /// <summary>
        /// Current movement; when it has a value, a buyer mismatch asks for confirmation before
        /// import, and it is the fallback id sent with status updates when the import returns none.
        /// </summary>
        public Guid? IdMov { get; set; }
        /// <summary>
        /// Id of the displayed pre-sale order, set by Registro_PreencherPedido and sent with every
        /// status update to Retaguarda.
        /// </summary>
        private Guid? IdMovPreVendaOnline { get; set; }
        public int TpMov { get; set; }
        public Control ControleChamada { get; set; }

        public delegate void Fechar();
        /// <summary>
        /// Raised to ask the host to close this control: on Escape, on Sair, after a successful
        /// cancel, or when filling the order fails.
        /// </summary>
        public event Fechar OnFechar;

        public delegate void Finalizar(bool xCancelarVenda, XElement xXmlRec);
        /// <summary>
        /// Raised once an import attempt ends; the flag is true only when the import went through
        /// but the status update failed, and the XML is the import's returned XML.
        /// </summary>
        public event Finalizar OnFinalizar;

        /// <summary>
        /// Scroll position used for keyboard scrolling; the setter clamps it to
        /// 0..ScrollProdutos.ScrollableHeight, so with a scrollable height of 250 and an offset of
        /// 200, adding 100 stores 250 rather than 300.
        /// </summary>
        private double offset = 0;
        private double Offset
        {
            set
            {
                if (value < 0)
                {
                    value = 0;
                }
                if (value > ScrollProdutos.ScrollableHeight)
                {
                    value = ScrollProdutos.ScrollableHeight;
                }
                offset = value;
            }
            get { return offset; }
        }

        /// <summary>
        /// Raw document as set; DocCadastro strips it on read.
        /// </summary>
        private string doccadastro;
        #endregion

        #region REGISTROS
        /// <summary>
        /// Resets the header to the neutral walk-in values; Registro_PreencherPedido calls it first
        /// so no field keeps data from a previously shown order.
        /// </summary>
        private void Registro_LimparPedido()
        {
            TxtCliente.Text = "Consumidor";
            TxtCliente.Tag = string.Empty;
            TxtTpMov.Text = "Avulso";
            TxtData.Text = "-";
            TxtIdPedido.Text = "-";
            TxtIdPedido.Tag = "";
            TxtIndStatus.Text = "Aberto";
            TxtQCom.Text = RetornaQuantidade(0);
            TxtQtdItens.Text = "0";
            TxtVProd.Text = RetornaValor(0, 2);
        }
        /// <summary>
        /// Empties the product list and its row definitions and rewinds the keyboard offset; with
        /// xSemRegistro true it then adds a single row holding a non-focusable button that shows
        /// xMensagem instead of products.
        /// </summary>
        private void Registro_LimparGrid_Produto(bool xSemRegistro, string xMensagem = "Nenhum Produto foi Localizado")
        {
            GridScrollProdutos.Children.Clear();
            GridScrollProdutos.RowDefinitions.Clear();
            GridScrollProdutos.Tag = null;

            // Keeps the keyboard offset in step with the emptied list, which starts scrolled to
            // the top.
            Offset = 0;

            if (xSemRegistro)
            {
                GridScrollProdutos.Tag = null;

                System.Windows.Controls.RowDefinition rowDefinitionDto = new System.Windows.Controls.RowDefinition();
                GridScrollProdutos.RowDefinitions.Add(rowDefinitionDto);

                Button btnReg = new Button();
                btnReg.Name = "BrdSemCom";
                btnReg.Background = (System.Windows.Media.Brush)this.FindResource("Terciaria_Background");
                btnReg.Focusable = false;
                btnReg.Margin = new Thickness(0, 0, 0, 0);
                btnReg.Padding = new Thickness(0);
                btnReg.Tag = GridScrollProdutos;
                btnReg.Template = (ControlTemplate)this.FindResource("BotaoPadrao");
                btnReg.OverridesDefaultStyle = true;
                btnReg.Height = 48;
                btnReg.VerticalContentAlignment = System.Windows.VerticalAlignment.Center;
                btnReg.HorizontalContentAlignment = System.Windows.HorizontalAlignment.Center;
                // A fully transparent border keeps the 3-unit border space reserved without
                // drawing it.
                btnReg.BorderBrush = (Brush)new BrushConverter().ConvertFrom("#00FFFFFF");
                btnReg.BorderThickness = new Thickness(3);
                btnReg.Cursor = Cursors.Hand;

                TextBlock txtRegN = new TextBlock();
                txtRegN.Foreground = (System.Windows.Media.Brush)this.FindResource("Terciaria_ForeColor");
                txtRegN.FontSize = 20;
                txtRegN.Text = xMensagem;
                txtRegN.TextAlignment = System.Windows.TextAlignment.Center;
                txtRegN.HorizontalAlignment = System.Windows.HorizontalAlignment.Center;
                btnReg.Content = txtRegN;

                GridScrollProdutos.Children.Add(btnReg);
                // Uses the index of the row just added, which is 0 here since all rows were
                // cleared above.
                Grid.SetRow(btnReg, GridScrollProdutos.RowDefinitions.Count - 1);
                Grid.SetColumn(btnReg, 0);
            }
        }

        /// <summary>
        /// Loads an order into the view from its movement XML; any exception, such as a missing
        /// Produtos element while tot_qtdItens is above zero, shows an error and raises OnFechar.
        /// </summary>
        public void Registro_PreencherPedido(Guid? xIdPedido, XElement xMov)
        {
            try
            {
                Registro_LimparPedido();

                // Kept for the later import, cancel and reversal calls, which all send it to
                // Retaguarda.
                IdMovPreVendaOnline = xIdPedido;

                // The configured default customer is looked up only to compare its document with
                // the order's buyer.
                Cadastro_Dados xConsumidor = new Cadastro_Dados()
                {
                    Id_Master = Configuracoes.Id_Master,
                    Id_LojaMaster = Configuracoes.Id_Loja,
                    StringConexao = Configuracoes.StringConexao,
                    IdCadastro = Configuracoes.Id_Cliente_Padrao
                };
                xConsumidor.Registro_LocalizarID();

                string xDest_Doc = Converte.CStringAtributo(xMov.Attribute("dest_doc"));
                string xDest_XNome = Converte.CStringAtributo(xMov.Attribute("dest_xNome"));
                int xMov_TpMov = Converte.CInt(Converte.CStringAtributo(xMov.Attribute("mov_tpMov")));
                int xMov_nNf = Converte.CInt(Converte.CStringAtributo(xMov.Attribute("mov_nNf")));
                string xMov_dhEmi = Converte.CStringAtributo(xMov.Attribute("mov_dhEmi"));
                int xTot_qtdItens = Converte.CInt(Converte.CStringAtributo(xMov.Attribute("tot_qtdItens")));


                // Raw buyer document, read back by Registro_ImportarPedido to find the customer
                // record.
                TxtCliente.Tag = xDest_Doc;
                // For a buyer other than the default customer and with a name, shows the formatted
                // document followed by the name, e.g. document "123" and name "N" gives
                // FormataDocumento("123") + " - N"; without a name both branches fall back to
                // "Consumidor".
                if (xConsumidor.Doc != Converte.ToAlphaNumericString(xDest_Doc))
                {
                    TxtCliente.Text = ((xDest_XNome.Length > 0) ? (xDest_Doc.FormataDocumento() + " - ") : "") + ((xDest_XNome.Length > 0) ? xDest_XNome : "Consumidor");
                }
                else
                {
                    TxtCliente.Text = (xDest_XNome.Length > 0) ? xDest_XNome : "Consumidor";
                }
                TxtTpMov.Text = clMovimentacao.RetornaDescricaoTipo(xMov_TpMov, false, false, "semPrefixo");
                TxtData.Text = Converte.CDate(xMov_dhEmi, false).ToString("dd/MM/yyyy");
                TxtIdPedido.Text = xMov_nNf.ToString();
                // The whole XElement is kept here; Registro_ImportarPedido later turns it back
                // into XML text and parses it again.
                TxtIdPedido.Tag = xMov;

                SolidColorBrush Brush_Default = (SolidColorBrush)this.FindResource("Terciaria_Background");
                SolidColorBrush Brush_Destaque = (SolidColorBrush)this.FindResource("Terciaria_Background");
                SolidColorBrush Brush_Finalizado = (SolidColorBrush)this.FindResource("Terciaria_Background");

                // The finalized color is the background passed through AplicarHue with 140 and
                // AdicionarBrightness with -0.15; the highlight color then starts from that
                // finalized color, not from the plain background, using 5 and -0.1.
                Brush_Finalizado = new SolidColorBrush(Configuracoes.Cor_PDV.AdicionarBrightness(Configuracoes.Cor_PDV.AplicarHue(Brush_Finalizado.Color, 140), -0.15M));
                Brush_Destaque = new SolidColorBrush(Configuracoes.Cor_PDV.AdicionarBrightness(Configuracoes.Cor_PDV.AplicarHue(Brush_Finalizado.Color, 5), -0.1M));

                SolidColorBrush Brush_Cli_Default = (SolidColorBrush)this.FindResource("Terciaria_DestaqueBackground");
                SolidColorBrush Brush_Cli_Destaque = (SolidColorBrush)this.FindResource("Terciaria_DestaqueBackground");
                SolidColorBrush Brush_Cli_Finalizado = (SolidColorBrush)this.FindResource("Terciaria_DestaqueBackground");

                // The buyer panel colors follow the same steps, except that its highlight starts
                // from the plain Terciaria_DestaqueBackground color.
                Brush_Cli_Finalizado = new SolidColorBrush(Configuracoes.Cor_PDV.AdicionarBrightness(Configuracoes.Cor_PDV.AplicarHue(Brush_Cli_Finalizado.Color, 140), -0.15M));
                Brush_Cli_Destaque = new SolidColorBrush(Configuracoes.Cor_PDV.AdicionarBrightness(Configuracoes.Cor_PDV.AplicarHue(Brush_Cli_Destaque.Color, 5), -0.1M));


                string xMsgStatus = "-";
                // Status 1 (Bloqueado) and 3 (Cancelado) share the highlight colors, 2
                // (Finalizado) uses the finalized colors, and any other value shows as Aberto with
                // the default colors.
                switch (Converte.CInt(Converte.CStringAtributo(xMov.Attribute("mov_indStatus"))))
                {
                    case 1:
                        //Bloqueado
                        bdStatus.Background = Brush_Destaque;
                        bdStatusCli.Background = Brush_Cli_Destaque;
                        xMsgStatus = "Bloqueado";
                        break;
                    case 2:
                        //Finalizado
                        bdStatus.Background = Brush_Finalizado;
                        bdStatusCli.Background = Brush_Cli_Finalizado;
                        xMsgStatus = "Finalizado";
                        break;
                    case 3:
                        //Cancelado
                        bdStatus.Background = Brush_Destaque;
                        bdStatusCli.Background = Brush_Cli_Destaque;
                        xMsgStatus = "Cancelado";
                        break;
                    default:
                        bdStatus.Background = Brush_Default;
                        bdStatusCli.Background = Brush_Cli_Default;
                        xMsgStatus = "Aberto";
                        break;
                }

                TxtIndStatus.Text = xMsgStatus;
                TxtQCom.Text = RetornaQuantidade(Converte.CDecimalAtributo(xMov.Attribute("tot_qCom"), 4));
                TxtQtdItens.Text = xTot_qtdItens.ToString();
                TxtVProd.Text = RetornaValor(Converte.CDecimalAtributo(xMov.Attribute("tot_vNF"), 2), 2);

                // The choice between the empty message and the list rests on the tot_qtdItens
                // attribute, not on how many MovProd elements exist.
                if (xTot_qtdItens == 0)
                {
                    Registro_LimparGrid_Produto(true, "Nenhum Produto foi Localizado");
                }
                else
                {
                    Registro_LimparGrid_Produto(false, "Nenhum Produto foi Localizado");

                    // Rows are built in item-number order; each gets a new grid row and its button
                    // goes into the row just added, so the first item lands in row 0, the second
                    // in row 1.
                    foreach (XElement item in xMov.Element("Produtos").Elements("MovProd").OrderBy(x => Converte.CInt(x.Attribute("prod_nItem")?.Value)))
                    {
                        System.Windows.Controls.RowDefinition rowDefinition = new System.Windows.Controls.RowDefinition();
                        GridScrollProdutos.RowDefinitions.Add(rowDefinition);

                        Button btnReg_Item = RetornaGridReg_Item(
                            Converte.CInt(Converte.CStringAtributo(item.Attribute("prod_nItem"))),
                            Converte.CStringAtributo(item.Attribute("prod_cProd")),
                            Converte.CStringAtributo(item.Attribute("prod_xProd")),
                            Converte.CDecimalAtributo(item.Attribute("prod_qCom"), 4),
                            Converte.CDecimalAtributo(item.Attribute("prod_vUnCom"), 10),
                            Converte.CDecimalAtributo(item.Attribute("prod_vProd"), 2),
                            Converte.CStringAtributo(item.Attribute("prod_infAdProd")),
                            Converte.CInt(Converte.CStringAtributo(item.Attribute("prod_idVendedor"))),
                            Converte.CStringAtributo(item.Attribute("prod_loginVendedor"))
                        );


                        GridScrollProdutos.Children.Add(btnReg_Item);
                        Grid.SetRow(btnReg_Item, GridScrollProdutos.RowDefinitions.Count - 1);
                        Grid.SetColumn(btnReg_Item, 0);
                    }
                }

                //Controle Botões
                BtnImportar.Visibility = Visibility.Collapsed;
                // Import and cancel stay hidden unless the order has items and mov_indStatus is 0,
                // the value the switch shows as Aberto; ManipulaTeclaForm checks the same
                // visibility before acting on F1 or Delete.
                BtnCancelar.Visibility = Visibility.Collapsed;
                if (xTot_qtdItens > 0)
                {
                    if (Converte.CInt(Converte.CStringAtributo(xMov.Attribute("mov_indStatus"))) == 0)
                    {
                        BtnImportar.Visibility = Visibility.Visible;
                        BtnCancelar.Visibility = Visibility.Visible;
                    }
                }
            }
            catch (Exception ex)
            {
                MostrarMensagem("Preencher Pedido", "Houve um Erro ao Localizar o Pedido. Detalhe: " + ex.Message, Mensagem.TpMensagem.Erro, new string[] { "OK" }, "OK");
                OnFechar?.Invoke();
            }
        }
        /// <summary>
        /// Builds one product row as a non-focusable button whose content is a grid with columns
        /// Auto, Star, Star and rows Auto, Star, Auto: row 0 holds code and seller on the left and
        /// quantity times unit price in the middle, row 1 holds the description over the first two
        /// columns with the final value on the right, and row 2 holds the optional extra info.
        /// </summary>
        private Button RetornaGridReg_Item(int xIdItem, string xCodigo, string xDescricao, decimal xQtde, decimal xVUnCom, decimal xVProd, string xInfAdic, int xIdVendedor, string xVendedor)
        {
            System.Windows.Controls.Button btnReg = new Button();
            btnReg.Focusable = false;
            SolidColorBrush Brush_Default = (SolidColorBrush)this.FindResource("Terciaria_Background");
            btnReg.Background = Brush_Default;
            btnReg.Margin = new Thickness(0, 0, 0, 0);
            btnReg.Padding = new Thickness(0);
            btnReg.Tag = GridScrollProdutos;
            btnReg.MinHeight = 64;
            btnReg.Template = (ControlTemplate)this.FindResource("BotaoPadrao");
            btnReg.OverridesDefaultStyle = true;
            btnReg.BorderBrush = (Brush)new BrushConverter().ConvertFrom("#00FFFFFF");
            btnReg.BorderThickness = new Thickness(3);
            btnReg.Cursor = Cursors.Hand;
            btnReg.HorizontalContentAlignment = System.Windows.HorizontalAlignment.Stretch;
            btnReg.VerticalContentAlignment = System.Windows.VerticalAlignment.Stretch;

            Grid grid = new Grid();
            grid.Margin = new Thickness(-1);
            ColumnDefinition columnDefinitionResumo = new ColumnDefinition();
            columnDefinitionResumo.Width = GridLength.Auto;
            ColumnDefinition columnDefinitionReg = new ColumnDefinition();
            columnDefinitionReg.Width = new GridLength(1, GridUnitType.Star);
            ColumnDefinition columnDefinitionRegF = new ColumnDefinition();
            columnDefinitionRegF.Width = new GridLength(1, GridUnitType.Star);
            grid.ColumnDefinitions.Add(columnDefinitionResumo);
            grid.ColumnDefinitions.Add(columnDefinitionReg);
            grid.ColumnDefinitions.Add(columnDefinitionRegF);

            System.Windows.Controls.RowDefinition rowDefinition1 = new System.Windows.Controls.RowDefinition();
            rowDefinition1.Height = GridLength.Auto;
            grid.RowDefinitions.Add(rowDefinition1);

            System.Windows.Controls.RowDefinition rowDefinition = new System.Windows.Controls.RowDefinition();
            rowDefinition.Height = new GridLength(1, GridUnitType.Star);
            grid.RowDefinitions.Add(rowDefinition);

            System.Windows.Controls.RowDefinition rowDefinition2 = new System.Windows.Controls.RowDefinition();
            rowDefinition2.Height = GridLength.Auto;
            grid.RowDefinitions.Add(rowDefinition2);

            // The item number is kept on the inner grid, the only place the row records which item
            // it shows.
            grid.Tag = xIdItem;

            TextBlock txt_Codigo = new TextBlock();
            string xCodigoExibicao = xCodigo;
            // An empty code is shown as "Sem Código" rather than leaving the label blank.
            if (xCodigo.Length == 0)
            {
                xCodigoExibicao = "Sem Código";
            }

            txt_Codigo.Inlines.Add(new Run("Cód: "));
            txt_Codigo.Inlines.Add(new Bold(new Run(xCodigoExibicao)));
            txt_Codigo.Inlines.Add(new Run(" - Vendedor: "));
            txt_Codigo.Inlines.Add(new Bold(new Run(xIdVendedor.ToString() + " - " + xVendedor)));

            txt_Codigo.Foreground = (Brush)this.FindResource("Terciaria_DestaqueForeColor");
            txt_Codigo.TextWrapping = TextWrapping.NoWrap;
            txt_Codigo.FontSize = 16;
            txt_Codigo.Margin = new Thickness(10, 10, 10, 0);
            txt_Codigo.VerticalAlignment = System.Windows.VerticalAlignment.Bottom;
            txt_Codigo.TextTrimming = TextTrimming.CharacterEllipsis;
            grid.Children.Add(txt_Codigo);

            TextBlock txt_Desc = new TextBlock();
            txt_Desc.Text = xDescricao.ToString();
            txt_Desc.VerticalAlignment = System.Windows.VerticalAlignment.Top;
            txt_Desc.Margin = new Thickness(10, -5, 10, 0);
            txt_Desc.FontSize = 18;
            txt_Desc.FontWeight = FontWeights.Bold;
            txt_Desc.Foreground = (Brush)this.FindResource("Terciaria_DestaqueForeColor");
            txt_Desc.VerticalAlignment = System.Windows.VerticalAlignment.Center;
            txt_Desc.TextWrapping = TextWrapping.NoWrap;
            txt_Desc.TextTrimming = TextTrimming.CharacterEllipsis;
            grid.Children.Add(txt_Desc);

            TextBlock txt_Qtde = new TextBlock();
            // The quantity is printed with the decimal's own ToString, so its scale and the
            // current culture decide the digits, while the unit price goes through RetornaValor
            // with 2 decimals.
            txt_Qtde.Text = (xQtde.ToString() + " x " + RetornaValor(xVUnCom, 2));
            txt_Qtde.FontSize = 16;
            txt_Qtde.Margin = new Thickness(10, 10, 10, 0);
            txt_Qtde.Foreground = (Brush)this.FindResource("Terciaria_DestaqueForeColor");
            txt_Qtde.VerticalAlignment = System.Windows.VerticalAlignment.Bottom;
            txt_Qtde.TextWrapping = TextWrapping.NoWrap;
            txt_Qtde.TextTrimming = TextTrimming.CharacterEllipsis;
            txt_Qtde.TextAlignment = TextAlignment.Right;
            grid.Children.Add(txt_Qtde);

            TextBlock txt_Qtde_Header = new TextBlock();
            txt_Qtde_Header.Text = "Valor Final";
            txt_Qtde_Header.FontSize = 12;
            txt_Qtde_Header.Foreground = (Brush)this.FindResource("Terciaria_ForeColor");
            // The negative top margin lifts the small header above the value that shares its cell.
            txt_Qtde_Header.Margin = new Thickness(10, -20, 10, 0);
            txt_Qtde_Header.TextWrapping = TextWrapping.NoWrap;
            txt_Qtde_Header.HorizontalAlignment = System.Windows.HorizontalAlignment.Right;
            txt_Qtde_Header.VerticalAlignment = System.Windows.VerticalAlignment.Top;
            txt_Qtde_Header.TextTrimming = TextTrimming.CharacterEllipsis;
            grid.Children.Add(txt_Qtde_Header);

            TextBlock txt_Valor = new TextBlock();
            txt_Valor.Text = RetornaValor(xVProd, 2);
            txt_Valor.FontSize = 24;
            txt_Valor.Margin = new Thickness(10, -10, 10, 0);
            txt_Valor.Foreground = (Brush)this.FindResource("Terciaria_DestaqueForeColor");
            txt_Valor.VerticalAlignment = System.Windows.VerticalAlignment.Top;
            txt_Valor.TextWrapping = TextWrapping.NoWrap;
            txt_Valor.TextTrimming = TextTrimming.CharacterEllipsis;
            txt_Valor.TextAlignment = TextAlignment.Right;
            txt_Valor.FontWeight = FontWeights.Bold;
            grid.Children.Add(txt_Valor);


            Grid.SetColumn(txt_Desc, 0);
            Grid.SetRow(txt_Desc, 1);
            Grid.SetColumnSpan(txt_Desc, 2);

            Grid.SetColumn(txt_Codigo, 0);
            Grid.SetRow(txt_Codigo, 0);

            Grid.SetColumn(txt_Qtde, 1);
            Grid.SetRow(txt_Qtde, 0);

            Grid.SetRow(txt_Qtde_Header, 1);
            Grid.SetColumn(txt_Qtde_Header, 2);
            Grid.SetRow(txt_Valor, 1);
            Grid.SetColumn(txt_Valor, 2);

            // The strip is added only when there is extra info, so rows without it leave the
            // Auto-sized third row at zero height.
            if (xInfAdic != string.Empty)
            {
                TextBlock txt_Info = new TextBlock();
                txt_Info.Inlines.Add(new Run("Adicional: "));
                txt_Info.Inlines.Add(new Run(xInfAdic));
                // A new brush built from the resource's color is used so that lowering Opacity to
                // 0.3 touches only this strip, not the shared resource brush.
                txt_Info.Background = new SolidColorBrush(((SolidColorBrush)this.FindResource("Terciaria_DestaqueBackground")).Color);
                txt_Info.Background.Opacity = 0.3;
                txt_Info.VerticalAlignment = System.Windows.VerticalAlignment.Bottom;
                txt_Info.Margin = new Thickness(0);
                txt_Info.Padding = new Thickness(10, 5, 10, 5);
                txt_Info.FontSize = 14;
                txt_Info.Foreground = (Brush)this.FindResource("Terciaria_DestaqueForeColor");
                txt_Info.VerticalAlignment = System.Windows.VerticalAlignment.Center;
                txt_Info.TextWrapping = TextWrapping.NoWrap;
                txt_Info.TextTrimming = TextTrimming.CharacterEllipsis;

                grid.Children.Add(txt_Info);
                Grid.SetRow(txt_Info, 2);
                Grid.SetColumn(txt_Info, 0);
                // Grid limits a span larger than its column count to the three columns present, so
                // the strip covers the full row width.
                Grid.SetColumnSpan(txt_Info, 4);
            }

            btnReg.Content = grid;
            return btnReg;
        }
        #endregion

        #region ACTIONS
        /// <summary>
        /// Starts an import from the displayed order: parses the stored movement XML again, asks
        /// for confirmation when the buyer matches a customer other than the current IdCadastro
        /// while IdMov has a value, then delegates to Registro_ConfirmarImportacao; any exception
        /// here shows an error and imports nothing.
        /// </summary>
        private void Registro_ImportarPedido()
        {
            try
            {
                // TxtIdPedido.Tag holds the XElement from Registro_PreencherPedido; after only
                // Registro_LimparPedido it is an empty string, which makes Parse throw and lands
                // in the catch.
                XElement xXMov = XElement.Parse(TxtIdPedido.Tag.ToString());
                if (xXMov == null)
                {
                    MostrarMensagem("Importar Pedido", "Não foi possível localizar a Movimentação", Mensagem.TpMensagem.Erro);
                    OnFechar?.Invoke();
                    return;
                }

                // With no buyer document the customer check is skipped and the import goes ahead.
                if (TxtCliente.Tag.CString().Length > 0)
                {
                    Cadastro_Dados xCadastro = new Cadastro_Dados()
                    {
                        StringConexao = Configuracoes.StringConexao,
                        Id_Master = Configuracoes.Id_Master,
                        Id_LojaMaster = Configuracoes.Id_Loja,
                        Doc = TxtCliente.Tag.CString().ToAlphaNumericString()
                    };

                    List<Cadastro_Dados> xLstCliente = xCadastro.Registro_LocalizarLista();
                    // Only a successful lookup (RetNumero 0) with at least one match is compared,
                    // and only the first match counts; failed or empty lookups go straight to
                    // import.
                    if (xCadastro.RetNumero == 0 && xLstCliente.Count > 0)
                    {
                        if (xLstCliente.FirstOrDefault().IdCadastro != IdCadastro)
                        {
                            if (IdMov != null)
                            {
                                string xRetorno = Configuracoes.MostrarMensagem("Cliente Diferente", "O Cliente do Pedido Selecionado é Diferente do Pedido Atual. Deseja realizar a Importação?", Mensagem.TpMensagem.Pergunta, new string[] { "Sim", "Não" }, "Não");
                                // Any answer other than "Sim" stops the import without raising an
                                // event.
                                if (xRetorno != "Sim")
                                {
                                    return;
                                }
                            }
                        }
                    }
                }

                // Passes the current movement and the displayed order id alongside the parsed XML.
                Registro_ConfirmarImportacao(IdMov, IdMovPreVendaOnline, xXMov);
            }
            catch (Exception ex)
            {
                Configuracoes.MostrarMensagem("Confirmação de Importação", "Houve um Erro ao Localizar os Itens do Pedido. Detalhe: " + ex.Message, Mensagem.TpMensagem.Erro, new string[] { "OK" }, "OK");
            }
        }

        /// <summary>
        /// Status codes sent to Retaguarda through Registro_SalvarMovStatus, cast to int at each
        /// call.
        /// </summary>
        enum TpStatus
        {
            Digitacao = 3510,
            Finalizado = 3511,
            Cancelado = 3512,
            Erro = 3513,
        }

        /// <summary>
        /// Cancels the displayed order after a yes/no prompt and a permission check, then raises
        /// OnFechar on success; a failed status update shows Retaguarda's message and leaves the
        /// control open.
        /// </summary>
        private void Registro_CancelarPedido()
        {
            try
            {
                string xRetorno = Configuracoes.MostrarMensagem("Cancelar Pedido", "Deseja realizar o Cancelamento do Pedido " + TxtIdPedido.Text + "?", Mensagem.TpMensagem.Pergunta, new string[] { "Sim", "Não" }, "Não");
                if (xRetorno != "Sim")
                    return;

                int xCancelaPedido_IdCadastro = Configuracoes.Id_Master;
                string xLogin = string.Empty;
                bool validar = false;

                // Repeats the permission prompt until xLogin converts to a true value, with
                // validar switched on after the first failed pass; a null xLogin ends the cancel
                // without changes.
                while (true)
                {
                    xCancelaPedido_IdCadastro = Configuracoes.ValidarPermissao(530104, validar, Configuracoes.Login_Master, 0, "Confirme seu Login para Cancelar o Pedido", out xLogin);
                    if (xLogin == null)
                        return;

                    if (Converte.CBool(Converte.CInt(xLogin)))
                        break;
                    else
                        validar = true;
                }

                // The loading indicator is hidden right after the service call, before its result
                // is checked.
                Configuracoes.MostrarCarregando("Cancelando Pedido", "Por favor aguarde enquanto cancelamos o Pedido Selecionado");

                JalviVan.Fit.Classe.code.clSync.Retaguarda xRetaguarda = new JalviVan.Fit.Classe.code.clSync.Retaguarda(Configuracoes.Chave, Configuracoes.Dominio, Configuracoes.WsRetaguarda)
                {
                    Id_LojaMaster = Configuracoes.Id_Loja,
                    Id_Master = Configuracoes.Id_Master,
                    StringConexao = Configuracoes.StringConexao,
                };

                // IdMov.ToString() gives an empty string when IdMov has no value, so the call is
                // still made without a current movement.
                Guid? xGuid = xRetaguarda.Registro_SalvarMovStatus(IdMovPreVendaOnline, (int)TpStatus.Cancelado, IdMov.ToString(), null);

                Configuracoes.OcultarCarregando();

                // Either RetNumero 1 or no returned id counts as failure.
                if (xRetaguarda.RetNumero == 1 || xGuid == null)
                {
                    Configuracoes.MostrarMensagem("Cancelar Pedido", "Não foi possível realizar o Cancelamento do Pedido. Detalhe: " + xRetaguarda.RetTexto, Mensagem.TpMensagem.Erro, new string[] { "OK" }, "OK");
                    return;
                }

                OnFechar?.Invoke();
            }
            catch (Exception ex)
            {
                Configuracoes.MostrarMensagem("Confirmação de Importação", "Houve um Erro ao Localizar os Itens do Pedido. Detalhe: " + ex.Message, Mensagem.TpMensagem.Erro, new string[] { "OK" }, "OK");
            }
        }

        /// <summary>
        /// Carries the two values the import catch passes to OnFinalizar, so every reported failure
        /// says whether the import had already gone through.
        /// </summary>
        private class ImportacaoException : Exception
        {
            public bool CancelarMov { get; set; }
            public XElement XmlRetorno { get; set; }

            public ImportacaoException(string message, bool xCancela, XElement xXmlRetorno) : base(message)
            {
                CancelarMov = xCancela;
                XmlRetorno = xXmlRetorno;
            }
        }

        /// <summary>
        /// Reverts the displayed order's status on Retaguarda by sending Cancelado and then
        /// Digitacao, both with IdMovPreVendaOnline and the current IdMov; the result reflects only
        /// whether the second call returned an id, and any exception yields false.
        /// </summary>
        public bool Registro_ExtornarImportacao(Guid? xIdMov)
        {
            try
            {
                JalviVan.Fit.Classe.code.clSync.Retaguarda xRetaguarda = new JalviVan.Fit.Classe.code.clSync.Retaguarda(Configuracoes.Chave, Configuracoes.Dominio, Configuracoes.WsRetaguarda)
                {
                    Id_LojaMaster = Configuracoes.Id_Loja,
                    Id_Master = Configuracoes.Id_Master,
                    StringConexao = Configuracoes.StringConexao,
                };

                Guid? xGuid = xRetaguarda.Registro_SalvarMovStatus(IdMovPreVendaOnline, (int)TpStatus.Cancelado, IdMov.ToString(), null);
                Guid? xGuid2 = xRetaguarda.Registro_SalvarMovStatus(IdMovPreVendaOnline, (int)TpStatus.Digitacao, IdMov.ToString(), null);

                return xGuid2 != null;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Imports the order XML into the movement described by the host properties, then records
        /// Finalizado for the order on Retaguarda and raises OnFinalizar(false, returned XML); only
        /// ImportacaoException is caught here, so other exceptions reach the caller, which for the
        /// import button is Registro_ImportarPedido's catch.
        /// </summary>
        public void Registro_ConfirmarImportacao(Guid? xIdMov, Guid? xIdPedido, XElement xXmlMov)
        {
            try
            {
                Movimentacao_Importacoes xMov = new Movimentacao_Importacoes()
                {
                    StringConexao = Configuracoes.StringConexao,
                    Id_Master = Configuracoes.Id_Master,
                    Id_LojaMaster = Configuracoes.Id_Loja,
                    IdSessao = Configuracoes.Id_Sessao,
                    IdMov = xIdMov,
                    IdDest = IdCadastro,
                    DocDest = DocCadastro,
                    IdTransp = IdTransp,
                    TabPreco = IdTabPreco,
                    IdVendedor = IdVendedor
                };

                // The XML is sent without indentation; the returned id replaces xIdMov and is the
                // one reported in the status update below.
                xIdMov = xMov.Registro_ImportacaoPreVendaOnline(xXmlMov.ToString(SaveOptions.DisableFormatting));
                if (xMov.RetNumero == 1)
                {
                    // The import itself failed, so OnFinalizar will receive false.
                    throw new ImportacaoException(xMov.RetTexto, false, xMov.RetXml);
                }

                JalviVan.Fit.Classe.code.clSync.Retaguarda xRetaguarda = new JalviVan.Fit.Classe.code.clSync.Retaguarda(Configuracoes.Chave, Configuracoes.Dominio, Configuracoes.WsRetaguarda)
                {
                    Id_LojaMaster = Configuracoes.Id_Loja,
                    Id_Master = Configuracoes.Id_Master,
                    StringConexao = Configuracoes.StringConexao,
                };

                // Falls back to IdMov when the import returned no id; if both are null the id text
                // is empty.
                Guid? xGuid = xRetaguarda.Registro_SalvarMovStatus(IdMovPreVendaOnline, (int)TpStatus.Finalizado, (xIdMov ?? IdMov).ToString(), null);
                if (xRetaguarda.RetNumero == 1 || xGuid == null)
                {
                    // The import already went through, so the flag is true and the host receives
                    // the import's XML to act on.
                    throw new ImportacaoException("Não foi possível realizar a Confirmação de Importação do Pedido. Detalhe: " + xRetaguarda.RetTexto, true, xMov.RetXml);
                }


                OnFinalizar?.Invoke(false, xMov.RetXml);
            }
            catch (ImportacaoException ex)
            {
                Configuracoes.MostrarMensagem("Importar Pedido", ex.Message, Mensagem.TpMensagem.Erro);
                // Notifies the host through OnFinalizar after the message, so failure ends the
                // flow the same way success does.
                OnFinalizar?.Invoke(ex.CancelarMov, ex.XmlRetorno);
            }
        }
        #endregion

        #region EVENTOS
        private void BtnImportar_Click(object sender, RoutedEventArgs e)
        {
            Registro_ImportarPedido();
        }

        private void BtnSair_Click(object sender, RoutedEventArgs e)
        {
            OnFechar?.Invoke();
        }

        private void BtnCancelar_Click(object sender, RoutedEventArgs e)
        {
            Registro_CancelarPedido();
        }

        /// <summary>
        /// Forwards every key press to ManipulaTeclaForm.
        /// </summary>
        private void UserControl_KeyDown(object sender, KeyEventArgs e)
        {
            ManipulaTeclaForm(e);
        }

        /// <summary>
        /// Public so the host can forward key events; Escape closes, Up and Down scroll the product
        /// list by 100 within the clamped range, and F1 imports or Delete cancels only when the
        /// matching button is visible.
        /// </summary>
        public void ManipulaTeclaForm(KeyEventArgs xEvTecla)
        {
            if (xEvTecla.Key == Key.Escape)
            {
                if (OnFechar != null)
                    OnFechar();
            }
            else if (xEvTecla.Key == Key.Up)
            {
                // The clamped Offset is what ScrollToVerticalOffset receives, so repeated Up
                // presses at the top stay at 0.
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
                if (BtnImportar.Visibility == Visibility.Visible)
                    BtnImportar_Click(null, null);
            }
            else if (xEvTecla.Key == Key.Delete)
            {
                if (BtnCancelar.Visibility == Visibility.Visible)
                    BtnCancelar_Click(null, null);
            }

            // Every key is marked handled at the end, including keys with no action here, so
            // handlers further along that skip handled events never see it.
            xEvTecla.Handled = true;
        }
        #endregion
    }
}
