/*
 * Searches the sales of the current session, or of every session when that option is on, using one
 * filter picked by radio button: document, company name or coupon number. Each result becomes a
 * clickable button row in GridScrollCupons. GridScrollCupons.Tag holds the currently selected row.
 * Selecting a row raises one of the Selecionou events, chosen by TipoConfirmacao, with the sale's
 * id. The host is expected to set TipoConfirmacao, TpMov and IndStatus, call Show, and forward key
 * presses to ManipulaTeclaForm, which drives searching, navigation and selection from the
 * keyboard.
 */
using TorleRix.Util;
using static JalviVan.Fit.Classe.code.clMovimentacao;
using JalviVan.Fit.Code;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Security.Cryptography.X509Certificates;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Media;

namespace JalviVan.Fit.Controls
{
    /// <summary>
    /// Interaction logic for BuscarVendas.xaml
    /// </summary>
    public partial class BuscarVendas : UserControl
    {
        /// <summary>
        /// Backing field for BuscarEmTodasSessoes; its setter also swaps the check image.
        /// </summary>
        bool buscarEmTodasSessoes = false;

        /// <summary>
        /// While true, a search that returns a single row does not auto-select it;
        /// Registro_LocalizarVendas sets it to false after filling the list.
        /// </summary>
        public bool Abertura { get; set; }
        public int IdCadastro { get; set; }
        public Guid? IdMovAtual { get; set; }
        /// <summary>
        /// Passed unchanged to the query as the status filter.
        /// </summary>
        public int IndStatus { get; set; }
        /// <summary>
        /// Copied into the query object as its TpMov.
        /// </summary>
        public int TpMov { get; set; }

        /// <summary>
        /// Receives the id read from the hidden first TextBlock of the chosen row.
        /// </summary>
        public delegate void Selecionou(Guid? xId_Mov);
        public event Selecionou OnSelecionouImportacao;

        /// <summary>
        /// Raised instead of OnSelecionouImportacao when the screen was shown in Espera mode.
        /// </summary>
        public event Selecionou OnSelecionouCoupomReabrir;

        public event Selecionou OnSelecionouExportacaoNFe;
        public event Selecionou OnSelecionouImpressao;
        public event Selecionou OnSelecionouViaPresente;
        public event Selecionou OnSelecionouEmail;
        public event Selecionou OnSelecionouCancelamento;
        public event Selecionou OnSelecionouTransformarFiscal;
        /// <summary>
        /// Decides which Selecionou event Registro_SelecionouCupom raises for a chosen row.
        /// </summary>
        public enum TpConfirmacao
        {
            Importar, Imprimir, ViaPresente, EnviarEmail, Cancelar, ExportarNFe, TransformarFiscal
        }
        public TpConfirmacao TipoConfirmacao { get; set; }
        /// <summary>
        /// Raised with -1 after the list is filled and with 2 when the filter box is clicked or
        /// touched.
        /// </summary>
        public delegate void TecladoVirtual(int xTpTeclado);
        public event TecladoVirtual OnTecladoVirtual;
        /// <summary>
        /// Raised on Escape, including the Escape simulated by the cancel button.
        /// </summary>
        public delegate void Fechar();
        public event Fechar OnFechar;
        /// <summary>
        /// Last rows returned by the query; Up/Down navigation only runs when it holds at least one
        /// row.
        /// </summary>
        public List<Movimentacao_Dados.PesquisaDados> QueryResultado;

        private int _filtro_NroCupom;
        public int Filtro_NroCupom { get => _filtro_NroCupom; set => _filtro_NroCupom = value; }

        private string _filtro_Documento;
        public string Filtro_Documento { get => _filtro_Documento; set => _filtro_Documento = value; }

        /// <summary>
        /// Holds a SQL LIKE-style pattern built by BtnBuscar_Click, not the raw text.
        /// </summary>
        private string _filtro_RazaoSocial;
        public string Filtro_RazaoSocial { get => _filtro_RazaoSocial; set => _filtro_RazaoSocial = value; }
        /// <summary>
        /// True once the user has typed, switched filter mode or touched the filter box; while
        /// true, Enter starts a new search instead of selecting the highlighted row, and filling
        /// the list resets it.
        /// </summary>
        bool Digitou = false;
        /// <summary>
        /// The setter reaches into BtnTodasSessoes and assumes its Content is a Grid whose first
        /// child is an Image, switching between the filled and empty check pictures.
        /// </summary>
        public bool BuscarEmTodasSessoes
        {
            get { return buscarEmTodasSessoes; }
            set
            {
                buscarEmTodasSessoes = value;
                if (buscarEmTodasSessoes)
                    ((BtnTodasSessoes.Content as Grid).Children[0] as Image).Source = new System.Windows.Media.Imaging.BitmapImage(new Uri("pack://application:,,,/Images/CheckCheio.png"));
                else
                    ((BtnTodasSessoes.Content as Grid).Children[0] as Image).Source = new System.Windows.Media.Imaging.BitmapImage(new Uri("pack://application:,,,/Images/CheckVazio.png"));                
            }
        }
        /// <summary>
        /// Espera makes an Importar selection raise OnSelecionouCoupomReabrir instead of
        /// OnSelecionouImportacao.
        /// </summary>
        public enum TipoTelaPesquisaEnum
        {
            Normal = 0,
            Espera = 1
        }

        /// <summary>
        /// Records the mode that Registro_SelecionouCupom later checks and sets the page caption
        /// for it; the sessions button is left visible whichever mode is chosen.
        /// </summary>
        public void Show(TipoTelaPesquisaEnum tipoTela)
        {
            TelaIniciada = tipoTela;

            if (TelaIniciada == TipoTelaPesquisaEnum.Espera) //EM ESPERA
            {
                BtnTodasSessoes.Visibility = Visibility.Hidden;
                txtDescricaoPagina.Text = "Consultar Vendas em Espera";
            }
            else
            {
                BtnTodasSessoes.Visibility = Visibility.Hidden; 
                txtDescricaoPagina.Text = "Consultar Últimas Vendas";             
            }
            BtnTodasSessoes.Visibility = Visibility.Visible;

        }
        /// <summary>
        /// Null until Show runs; Registro_LocalizarVendas treats null like Normal.
        /// </summary>
        private TipoTelaPesquisaEnum? TelaIniciada { get; set; }

        /// <summary>
        /// Hooks the images' Loaded handlers and applies the PDV colour scheme after the XAML
        /// controls exist.
        /// </summary>
        public BuscarVendas()
        {
            InitializeComponent();
            ImgVoltar.Loaded += Configuracoes.Cor_PDV.ImageTerciaria_Loaded;
            ImgBuscar.Loaded += Configuracoes.Cor_PDV.ImageTerciaria_Loaded;
            Configuracoes.Cor_PDV.InicializarCores(this);
        }

        #region Registros
        /// <summary>
        /// Removes every row; with true it also forgets the selected row and adds one non-focusable
        /// "no sale found" placeholder in the single row. With false the Tag is left as is, so
        /// callers handle the selection themselves.
        /// </summary>
        private void Registro_LimparGrid_Vendas(bool xSemRegistro)
        {
            GridScrollCupons.Children.Clear();
            GridScrollCupons.RowDefinitions.Clear();
            if (xSemRegistro)
            {
                GridScrollCupons.Tag = null;
                RowDefinition rd = new RowDefinition();
                GridScrollCupons.RowDefinitions.Add(rd);

                Button btn = new Button();
                btn.Name = "BrdSemCupom";
                btn.Background = (Brush)FindResource("Terciaria_Background");
                btn.Focusable = false;
                btn.Margin = new Thickness(0, 0, 2, 0);
                btn.Padding = new Thickness(20);
                btn.Tag = GridScrollCupons;
                btn.Template = (ControlTemplate)FindResource("BotaoPadrao");
                btn.OverridesDefaultStyle = true;
                btn.VerticalContentAlignment = VerticalAlignment.Center;
                btn.HorizontalContentAlignment = HorizontalAlignment.Center;

                TextBlock tb = new TextBlock();
                tb.Foreground = (Brush)FindResource("Terciaria_ForeColor");
                tb.FontSize = 24;
                tb.Inlines.Add(new Run("Nenhuma Venda foi Encontrada"));
                tb.TextAlignment = TextAlignment.Center;
                tb.HorizontalAlignment = HorizontalAlignment.Center;
                btn.Content = tb;
                GridScrollCupons.Children.Add(btn);
                Grid.SetRow(btn, GridScrollCupons.RowDefinitions.Count - 1);
                Grid.SetColumn(btn, 0);
            }
        }
        /// <summary>
        /// Runs the query with the current filters and repaints the list, showing the loading
        /// screen while it runs. Results are capped at xQtdRegistros, 60 by default. Failures and
        /// empty results both end with the placeholder row.
        /// </summary>
        public void Registro_LocalizarVendas(int xQtdRegistros = 60)
        {
            try
            {
                // Only Normal or unset mode is re-shown, resetting its caption; a screen opened in
                // Espera mode keeps its caption.
                if (TelaIniciada == null || TelaIniciada == TipoTelaPesquisaEnum.Normal)
                {
                    Show(TipoTelaPesquisaEnum.Normal);
                }
                Configuracoes.MostrarCarregando("Procurando Cupom", "Estamos Procurando os Cupons que mais se adequam ao Filtro Escolhido");

                // An all-sessions search needs a document or a coupon number; a company-name
                // filter alone is refused before any query runs.
                if (BuscarEmTodasSessoes && string.IsNullOrEmpty(Filtro_Documento) && Filtro_NroCupom <= 0)
                {
                    Configuracoes.OcultarCarregando();
                    Configuracoes.MostrarMensagem("Busca de Cupons", "Para buscar de todas as sessões é necessário informar Número do Cupom ou Documento do destinatário.", Mensagem.TpMensagem.Alerta);
                    // The loading screen shown just above is hidden before the message on this path.
                    return;
                }

                // The connection and the master and store ids come from the global configuration;
                // TpMov comes from this control.
                Movimentacao_Dados Dados = new Movimentacao_Dados()
                {
                    StringConexao = Configuracoes.StringConexao,
                    Id_Master = Configuracoes.Id_Master,
                    Id_LojaMaster = Configuracoes.Id_Loja,
                    TpMov = TpMov
                };
                // Restricting to the current session is the default; leaving IdSessao unset widens
                // the search to all sessions.
                if (!BuscarEmTodasSessoes)
                    Dados.IdSessao = Configuracoes.Id_Sessao;

                // Zero or negative means no coupon filter, so a coupon text that converts to 0
                // searches without a number.
                if (Filtro_NroCupom > 0)
                {
                    Dados.NNf = Filtro_NroCupom;
                }

                // Document and company filters are passed even when empty; the row cap limits how
                // many results come back.
                List<Movimentacao_Dados.PesquisaDados> Lista = Dados.Registro_LocalizarListDados(Filtro_Documento, Filtro_RazaoSocial, IndStatus, null, null, xQtdRegistros);
                
                Configuracoes.OcultarCarregando();

                // A RetNumero of 1 is handled like an empty result and shows the placeholder.
                if (Dados.RetNumero == 1 || Lista == null || Lista.Count == 0)
                {
                    Registro_LimparGrid_Vendas(true);
                    return;
                }

                Registro_LimparGrid_Vendas(false);
                // Registro_PreencherCupom reads the list from QueryResultado, so it must be
                // assigned before the call.
                QueryResultado = Lista;
                Registro_PreencherCupom();
                Abertura = false;
            }
            catch
            {
                // Any failure hides the loading screen, clears the previous rows and tells the user.
                Configuracoes.OcultarCarregando();
                Registro_LimparGrid_Vendas(true);
                Configuracoes.MostrarMensagem("Busca de Cupons", "Não foi possível realizar a busca de vendas.", Mensagem.TpMensagem.Alerta);
            }
        }
        /// <summary>
        /// Rebuilds the rows from QueryResultado, highlights the first one and, when there is
        /// exactly one row and Abertura is false, selects it on its own. A null list or any
        /// exception ends with the placeholder row.
        /// </summary>
        public void Registro_PreencherCupom()
        {
            try
            {
                if (QueryResultado == null)
                {
                    Registro_LimparGrid_Vendas(true);
                    return;
                }

                // The Tag holds the row highlighted before; its highlight is removed before the
                // rows are cleared.
                if (GridScrollCupons.Tag != null)
                {
                    Configuracoes.Grid_PDV.RetiraFocusRegistro((Button)GridScrollCupons.Tag);
                }
                GridScrollCupons.Tag = null;

                Registro_LimparGrid_Vendas(false);

                // Each result gets its own row; the row index is the count minus one, so rows
                // follow the list order.
                foreach (Movimentacao_Dados.PesquisaDados item in QueryResultado)
                {
                    RowDefinition rd = new RowDefinition();
                    GridScrollCupons.RowDefinitions.Add(rd);
                    //Cria Itens do Coupon
                    Button btn = RetornaGridReg_Cupons(item.IdMov, item.TpMov, item.NNf, item.DhEmi, item.Doc, item.DestRazao, item.QtdItens, item.VTot, item.DescIndStatus);

                    GridScrollCupons.Children.Add(btn);
                    Grid.SetRow(btn, GridScrollCupons.RowDefinitions.Count - 1);
                    Grid.SetColumn(btn, 0);
                }

                OnTecladoVirtual?.Invoke(-1);

                // The first row becomes the selection at once, but its highlight and scroll are
                // applied by a one-shot 1 ms DispatcherTimer, so they run after this method
                // returns and the new rows are in the tree. The tick stops its own timer.
                if (GridScrollCupons.Children.Count > 0)
                {
                    Button probrd = (Button)GridScrollCupons.Children[0];
                    GridScrollCupons.Tag = probrd;
                    System.Windows.Threading.DispatcherTimer dTimer1 = new System.Windows.Threading.DispatcherTimer();
                    dTimer1.Tick += (s, ev) =>
                    {
                        Configuracoes.Grid_PDV.AdicionaFocusRegistro(ScrollCupons, GridScrollCupons, probrd, true, this);
                        GridScrollCupons.Tag = probrd;
                        ((System.Windows.Threading.DispatcherTimer)s).Stop();
                    };
                    dTimer1.Interval = new TimeSpan(0, 0, 0, 0, 1);
                    dTimer1.Start();
                }

                // Clearing Digitou makes the next Enter select the highlighted row instead of
                // searching again.
                Digitou = false;
                // For example, a coupon-number search that finds one sale raises that sale's event
                // without Enter; the 2 ms timer runs after the 1 ms highlight timer has set the
                // Tag.
                if (GridScrollCupons.Children.Count == 1 && !Abertura)
                {
                    System.Windows.Threading.DispatcherTimer dTimer = new System.Windows.Threading.DispatcherTimer();
                    dTimer.Tick += (s, ev) =>
                    {
                        Registro_SelecionouCupom((Button)GridScrollCupons.Tag);
                        ((System.Windows.Threading.DispatcherTimer)s).Stop();
                    };
                    dTimer.Interval = new TimeSpan(0, 0, 0, 0, 2);
                    dTimer.Start();
                }
            }
            catch 
            {
                Registro_LimparGrid_Vendas(true);
            }
        }
        /// <summary>
        /// Builds one result row as a button holding a two-row, five-column grid: number, type and
        /// time with status, client, item count and total. The first child must stay the hidden id
        /// TextBlock, because Registro_SelecionouCupom reads Children[0] to get the id.
        /// </summary>
        private Button RetornaGridReg_Cupons(Guid? xIdPedido, int xTpMov, int xNNF, DateTime xData, string xDoc, string xNomeCliente, int xQtdItens, decimal xVProd, string xStatus)
        {
            Button btn = new Button();
            // The name is the id with its hyphens removed; a null id gives an empty suffix.
            btn.Name = "BrdPed" + xIdPedido.ToString().Replace("-", "");
            btn.Focusable = false;
            btn.Background = (Brush)FindResource("Terciaria_Background");
            btn.Margin = new Thickness(0, 0, 4, 4);
            btn.Padding = new Thickness(0);
            btn.MinHeight = 60;
            // Points back to the owning grid, as the placeholder button does.
            btn.Tag = GridScrollCupons;
            btn.Template = (ControlTemplate)FindResource("BotaoPadrao");
            btn.OverridesDefaultStyle = true;
            // Alpha 00 makes the border fully transparent.
            btn.BorderBrush = (Brush)new BrushConverter().ConvertFrom("#00FFFFFF");
            btn.BorderThickness = new Thickness(0);
            btn.ToolTip = "Clique para Selecionar esta Venda";
            btn.Cursor = Cursors.Hand;
            btn.HorizontalContentAlignment = HorizontalAlignment.Stretch;
            btn.VerticalContentAlignment = VerticalAlignment.Stretch;

            //BIND DE CLICK
            btn.Click += new RoutedEventHandler(btn_Click);

            Grid g = new Grid();
            g.Margin = new Thickness(-1);

            RowDefinition rdGrid1 = new RowDefinition();
            rdGrid1.Height = new GridLength(1, GridUnitType.Star);
            RowDefinition rdGrid2 = new RowDefinition();
            rdGrid2.Height = new GridLength(1, GridUnitType.Star);
            g.RowDefinitions.Add(rdGrid1);
            g.RowDefinitions.Add(rdGrid2);

            ColumnDefinition cd1 = new ColumnDefinition();
            cd1.Width = GridLength.Auto;
            cd1.MinWidth = 100;
            ColumnDefinition cd2 = new ColumnDefinition();
            cd2.Width = GridLength.Auto;
            cd2.MinWidth = 150;
            ColumnDefinition cd3 = new ColumnDefinition();
            cd3.Width = new GridLength(1, GridUnitType.Star);
            ColumnDefinition cd4 = new ColumnDefinition();
            cd4.Width = GridLength.Auto;
            cd4.MinWidth = 100;
            ColumnDefinition cd5 = new ColumnDefinition();
            cd5.Width = GridLength.Auto;
            cd5.MinWidth = 120;
            g.ColumnDefinitions.Add(cd1);
            g.ColumnDefinitions.Add(cd2);
            g.ColumnDefinitions.Add(cd3);
            g.ColumnDefinitions.Add(cd4);
            g.ColumnDefinitions.Add(cd5);


            // Hidden carrier of the sale id, read back as text on selection.
            TextBlock tbid = new TextBlock();
            tbid.Text = xIdPedido.ToString();
            tbid.Visibility = Visibility.Hidden;
            g.Children.Add(tbid);

            //NUMERO CUPOM
            TextBlock tb = new TextBlock();
            // The coupon number spans both rows of the first column.
            tb.Inlines.Add(new Bold(new Run(xNNF.ToString())));
            tb.Foreground = (Brush)FindResource("Terciaria_DestaqueForeColor");
            tb.TextAlignment = TextAlignment.Left;
            tb.VerticalAlignment = VerticalAlignment.Center;
            tb.Margin = new Thickness(15, 0, 10, 0);
            tb.FontSize = 26;
            g.Children.Add(tb);
            Grid.SetRow(tb, 0);
            Grid.SetRowSpan(tb, 2);
            Grid.SetColumn(tb, 0);

            TextBlock titempedido = new TextBlock();
            // Type description goes under the time, in row 1 of column 1.
            titempedido.Text = RetornaDescricaoTipo(xTpMov, false, false, "semPrefixo");
            titempedido.Foreground = (Brush)FindResource("Terciaria_DestaqueForeColor");
            titempedido.TextAlignment = TextAlignment.Center;
            titempedido.FontStyle = FontStyles.Italic;
            titempedido.VerticalAlignment = VerticalAlignment.Center;
            titempedido.Margin = new Thickness(10, -5, 10, 0);
            titempedido.FontSize = 17;
            g.Children.Add(titempedido);
            Grid.SetRow(titempedido, 1);
            Grid.SetColumn(titempedido, 1);

            TextBlock vExibirHora = new TextBlock();
            // Sales from today show only the time, older ones the date; for example, a sale from
            // today at 14:05 with status Concluída shows "14:05 - Concluída".
            vExibirHora.Text = xData.Date == DateTime.Today ? xData.ToString("HH:mm") : xData.ToString("dd/MM/yyyy");
            vExibirHora.Text += " - " + xStatus;
            vExibirHora.FontSize = 17;
            vExibirHora.FontWeight = FontWeights.Bold;
            vExibirHora.Foreground = (Brush)FindResource("Terciaria_ForeColor");
            vExibirHora.Margin = new Thickness(10, 8, 10, 0);
            vExibirHora.TextAlignment = TextAlignment.Center;
            vExibirHora.VerticalAlignment = VerticalAlignment.Bottom;
            g.Children.Add(vExibirHora);
            Grid.SetRow(vExibirHora, 0);
            Grid.SetColumn(vExibirHora, 1);

            TextBlock tbNomeCliente = new TextBlock();
            // The formatted document and its " - " separator appear only when a document exists; a
            // missing name shows "Consumidor".
            tbNomeCliente.Inlines.Add(new Bold(new Run(String.IsNullOrEmpty(xDoc) ? "" : Funcoes.FormataDocumento(xDoc) + " - ")));
            tbNomeCliente.Inlines.Add(new Run(string.IsNullOrEmpty(xNomeCliente) ? "Consumidor" : xNomeCliente));
            tbNomeCliente.FontSize = 21;
            tbNomeCliente.Foreground = (Brush)FindResource("Terciaria_ForeColor");
            tbNomeCliente.Margin = new Thickness(30, 0, 10, 0);
            tbNomeCliente.TextWrapping = TextWrapping.NoWrap;
            tbNomeCliente.TextTrimming = TextTrimming.CharacterEllipsis;
            tbNomeCliente.VerticalAlignment = VerticalAlignment.Center;
            g.Children.Add(tbNomeCliente);
            Grid.SetRow(tbNomeCliente, 0);
            Grid.SetRowSpan(tbNomeCliente, 2);
            Grid.SetColumn(tbNomeCliente, 2);

            //qte
            TextBlock vQTDItens = new TextBlock();
            // Worded by count: 0 gives "Nenhum Item", 1 gives "1 Item", 3 gives "3 Itens".
            vQTDItens.Text = (xQtdItens == 0 ? "Nenhum Item" : xQtdItens == 1 ? "1 Item" : xQtdItens.ToString() + " Itens");
            vQTDItens.FontSize = 21;
            vQTDItens.Foreground = (Brush)FindResource("Terciaria_ForeColor");
            vQTDItens.Margin = new Thickness(15, 0, 15, 0);
            vQTDItens.TextAlignment = TextAlignment.Right;
            vQTDItens.TextWrapping = TextWrapping.NoWrap;
            vQTDItens.TextTrimming = TextTrimming.CharacterEllipsis;
            vQTDItens.VerticalAlignment = VerticalAlignment.Center;
            g.Children.Add(vQTDItens);
            Grid.SetRow(vQTDItens, 0);
            Grid.SetRowSpan(vQTDItens, 2);
            Grid.SetColumn(vQTDItens, 3);

            //TOTAL
            TextBlock vExibirTotal = new TextBlock();
            // The total is formatted by the shared configuration helper.
            vExibirTotal.Text = (Configuracoes.RetornaValor(xVProd));
            vExibirTotal.FontSize = 26;
            vExibirTotal.FontWeight = FontWeights.Bold;
            vExibirTotal.Foreground = (Brush)FindResource("Terciaria_ForeColor");
            vExibirTotal.Margin = new Thickness(15, 0, 15, 0);
            vExibirTotal.TextAlignment = TextAlignment.Right;
            vExibirTotal.TextWrapping = TextWrapping.NoWrap;
            vExibirTotal.TextTrimming = TextTrimming.CharacterEllipsis;
            vExibirTotal.VerticalAlignment = VerticalAlignment.Center;
            g.Children.Add(vExibirTotal);
            Grid.SetRow(vExibirTotal, 0);
            Grid.SetRowSpan(vExibirTotal, 2);
            Grid.SetColumn(vExibirTotal, 4);

            btn.Content = g;
            return btn;
        }
        /// <summary>
        /// Makes the given row the selection, reads its id from the hidden first TextBlock and
        /// raises the event that matches TipoConfirmacao. An event with no subscriber does nothing.
        /// </summary>
        private void Registro_SelecionouCupom(Button xSelecionado)
        {
            GridScrollCupons.Tag = xSelecionado;
            Guid? xIdPedido = Converte.ToGuid((((Grid)xSelecionado.Content).Children[0] as TextBlock).Text);
            switch (this.TipoConfirmacao)
            {
                case TpConfirmacao.Importar:
                    // Importar is the only mode whose event depends on how the screen was shown.
                    if (TelaIniciada != null && TelaIniciada == TipoTelaPesquisaEnum.Espera)
                        OnSelecionouCoupomReabrir?.Invoke(xIdPedido);
                    else
                        OnSelecionouImportacao?.Invoke(xIdPedido);
      
                    break;
                case TpConfirmacao.ExportarNFe:
                    OnSelecionouExportacaoNFe?.Invoke(xIdPedido);
                    break;
                case TpConfirmacao.Imprimir:
                    OnSelecionouImpressao?.Invoke(xIdPedido);
                    break;
                case TpConfirmacao.ViaPresente:
                    OnSelecionouViaPresente?.Invoke(xIdPedido);
                    break;
                case TpConfirmacao.EnviarEmail:
                    OnSelecionouEmail?.Invoke(xIdPedido);
                    break;
                case TpConfirmacao.Cancelar:
                    OnSelecionouCancelamento?.Invoke(xIdPedido);
                    break;
                case TpConfirmacao.TransformarFiscal:
                    OnSelecionouTransformarFiscal?.Invoke(xIdPedido);
                    break;
            }


        }
        /// <summary>
        /// Keyboard entry point used by the host. Escape closes the screen. Enter either searches
        /// or selects. Up and Down move through the rows. F2 toggles the all-sessions search. Left
        /// and Right cycle the filter mode. Any other key is added to the filter text.
        /// </summary>
        public void ManipulaTeclaForm(KeyEventArgs xEvTecla)
        {
            if (xEvTecla.Key == Key.Escape)
            {
                OnFechar?.Invoke();
            }
            else if (xEvTecla.Key == Key.Return)
            {
                // Enter searches when something was typed, or when document mode has no row
                // selected yet; otherwise it selects the highlighted row, if any.
                if (Digitou || (Converte.ToBoolean(RdDocumento.IsChecked) && GridScrollCupons.Tag == null))
                {
                    BtnBuscar_Click(null, null);
                }
                else
                {
                    if (GridScrollCupons.Tag != null)
                    {
                        Registro_SelecionouCupom((Button)GridScrollCupons.Tag);
                    }
                }
                xEvTecla.Handled = true;
            }
            else if (xEvTecla.Key == Key.Up)
            {
                if (QueryResultado != null)
                {
                    if (QueryResultado.Count > 0)
                    {
                        // Row movement and scrolling are left to the shared grid helper, which
                        // works on the Tag selection.
                        Configuracoes.Grid_PDV.ManipulaRegistrosGrid(ScrollCupons, GridScrollCupons, xEvTecla.Key, this);
                    }
                }
                xEvTecla.Handled = true;
            }
            else if (xEvTecla.Key == Key.Down)
            {
                if (QueryResultado != null)
                {
                    if (QueryResultado.Count > 0)
                    {
                        Configuracoes.Grid_PDV.ManipulaRegistrosGrid(ScrollCupons, GridScrollCupons, xEvTecla.Key, this);
                    }
                }
                xEvTecla.Handled = true;
            }
            else if (xEvTecla.Key == Key.F2)
            {
                // Goes through the click handler so the check image is updated by the property
                // setter.
                BtnTodasSessoes_Click(BtnTodasSessoes, null);
                xEvTecla.Handled = true;
            }
            else if (xEvTecla.Key == Key.Left || xEvTecla.Key == Key.Right)
            {
                // Right moves Documento to Razão to Número do Cupom and back to Documento; Left
                // moves the opposite way. Switching counts as typing, so the next Enter searches.
                Digitou = true;
                if (Converte.ToBoolean(RdDocumento.IsChecked))
                {
                    if (xEvTecla.Key == Key.Left)
                    {
                        RdNroCupom.IsChecked = true;
                    }
                    else
                    {
                        RdRazao.IsChecked = true;
                    }
                }
                else if (Converte.ToBoolean(RdRazao.IsChecked))
                {
                    if (xEvTecla.Key == Key.Left)
                    {
                        RdDocumento.IsChecked = true;
                    }
                    else
                    {
                        RdNroCupom.IsChecked = true;
                    }
                }
                else if (Converte.ToBoolean(RdNroCupom.IsChecked))
                {
                    if (xEvTecla.Key == Key.Left)
                    {
                        RdRazao.IsChecked = true;
                    }
                    else
                    {
                        RdDocumento.IsChecked = true;
                    }
                }
                xEvTecla.Handled = true;
            }
            else
            {
                // The helper works out the new filter text from the current text and the key; the
                // key is not marked handled here.
                TxtFiltro.Text = Configuracoes.RetornaStringControle(TxtFiltro.Text, xEvTecla, false, false);
                Digitou = true;
            }
        }
        #endregion Registros
        #region Eventos 
        /// <summary>
        /// Simulates an Escape key press so the cancel button closes through the same path as the
        /// keyboard.
        /// </summary>
        private void BtnCancelarTela_Click(object sender, RoutedEventArgs e)
        {
            PresentationSource xSrc = PresentationSource.FromDependencyObject(this);
            KeyEventArgs args = new KeyEventArgs(Keyboard.PrimaryDevice, xSrc, 0, Key.Escape);
            args.RoutedEvent = UIElement.KeyDownEvent;
            ManipulaTeclaForm(args);
        }
        /// <summary>
        /// Clears all three filters first so only the checked mode's filter reaches the query, then
        /// searches.
        /// </summary>
        private void BtnBuscar_Click(object sender, RoutedEventArgs e)
        {
            Filtro_RazaoSocial = string.Empty;
            Filtro_Documento = string.Empty;
            Filtro_NroCupom = 0;
            if (Converte.ToBoolean(RdDocumento.IsChecked))
            {
                // Punctuation is stripped before validation; a blank box skips validation and
                // leaves the document filter empty.
                string documento = Converte.ToAlphaNumericString(TxtFiltro.Text);
                if (!string.IsNullOrWhiteSpace(TxtFiltro.Text) && !Funcoes.ValidaDocumento(documento))
                {
                    Configuracoes.MostrarMensagem("Validação de Documento", "O CPF ou CNPJ Digitados não são Válidos", Mensagem.TpMensagem.Alerta);
                    return;
                }
                Filtro_Documento = documento;
            }
            else if (Converte.ToBoolean(RdRazao.IsChecked))
            {
                // Spaces become wildcards; for example, "joao silva" becomes "%joao%silva%",
                // matching names that contain both words in that order.
                Filtro_RazaoSocial = "%" + TxtFiltro.Text.Replace(" ", "%") + "%";
            }
            else if (Converte.ToBoolean(RdNroCupom.IsChecked))
            {
                // Text that converts to 0 ends up as no coupon filter in Registro_LocalizarVendas.
                Filtro_NroCupom = Converte.ToInt(TxtFiltro.Text);
            }
            Registro_LocalizarVendas();
        }
        /// <summary>
        /// Shared click handler for every result row; the sender is the row itself.
        /// </summary>
        private void btn_Click(object sender, EventArgs e) // Record item click
        {
            Registro_SelecionouCupom((Button)sender);
        }
        /// <summary>
        /// Asks the host for keyboard type 2 and marks the filter as edited, so Enter searches.
        /// </summary>
        private void TxtFiltro_MouseDown(object sender, EventArgs e)
        {
            OnTecladoVirtual?.Invoke(2);
            Digitou = true;
        }
        private void TxtFiltro_TouchDown(object sender, TouchEventArgs e)
        {
            OnTecladoVirtual?.Invoke(2);
            Digitou = true;
        }
        #endregion Eventos

        /// <summary>
        /// Toggles through the property so the check image follows the new value.
        /// </summary>
        private void BtnTodasSessoes_Click(object sender, RoutedEventArgs e)
        {
            BuscarEmTodasSessoes = !BuscarEmTodasSessoes; 
        }

        /// <summary>
        /// Toggles the session image and leaves the sessions button visible.
        /// </summary>
        private void Button_Click(object sender, RoutedEventArgs e)
        {
            if (ImgSessao.Visibility != Visibility.Hidden)
                ImgSessao.Visibility = Visibility.Hidden;
            else
                ImgSessao.Visibility = Visibility.Visible;
            BtnTodasSessoes.Visibility = Visibility.Visible;
        }
    }

}
