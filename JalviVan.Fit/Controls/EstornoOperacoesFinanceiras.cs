/*
 * Lists card (TEF) payments waiting for a refund and lets the operator refund each one through a
 * CancelamentoTEF object, or mark it as ignored after confirming a login. Show sets a date range
 * and calls Registro_Pesquisar, which queries the shared Fatura_Tefs object and builds one row
 * button per pending payment with RetornaGridReg. Starting a refund swaps the list for a status
 * panel; the CancelamentoTEF events then update the status, may open the S2Pay screen (whose
 * results CtrlS2Pay_OnGravarTransacao saves), or finish by printing a receipt and searching again.
 * The control's Tag records which sub-screen owns the keyboard, and _IdMov keeps the last searched
 * movement for every later refresh.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using System.Windows.Threading;
using TorleRix.Util;
using TorleRix.WPF.Toolkit;
using JalviVan.Dispositivos.Display;
using JalviVan.Fit.Code;
using ValroLin.Fit;
using static ValroLin.Fit.Transacoes;
using JalviVan.Fit.Style;

namespace JalviVan.Fit.Controls
{
    public partial class EstornoOperacoesFinanceiras:UserControl, Code.IBotaoVoltar,Code.IKeyDown
    {
        /// <summary>
        /// The flag is true when a refund starts (BtnEstornar_Click) and false when the list is
        /// shown again (Xcanc_FinalizouTransacao, CtrlS2Pay_OnFechar).
        /// </summary>
        public delegate void EmTransacao(bool xBloquear);
        /// <summary>
        /// Assigned by the owner of this control. The end of a refund and the closing of the S2Pay
        /// screen set its Visibility without a null check, so it must be set before either can
        /// happen.
        /// </summary>
        public Button BtCancelarTelaPai;
        /// <summary>
        /// The single refund engine for this control. Its three events are wired in the
        /// constructor, and BtnEstornar_Click and BtCancelarTransacaoAtual_Click drive it.
        /// </summary>
        private Configuracoes.CancelamentoTEF xcanc;
        /// <summary>
        /// Shared by the listing in Registro_Pesquisar and by Registro_IgnorarTef. RetNumero and
        /// RetTexto always describe the most recent call made on it.
        /// </summary>
        private Fit.Classe.code.clMovimentacao.Movimentacao_Pagamento.Fatura_Tefs xTef;

        public EstornoOperacoesFinanceiras()
        {
            InitializeComponent();
            // A new instance still has a null field here, so this block runs exactly once per
            // control and each event gets a single handler.
            if(xcanc==null)
            {
                xcanc= new Configuracoes.CancelamentoTEF();
                xcanc.OnFinalizouTransacao += Xcanc_FinalizouTransacao;
                xcanc.OnStatusTEFAlterado += OnTefStatusAlterado;
                xcanc.OnApresentarS2Pay += Xcanc_OnApresentarS2Pay;

            }
            // Applies the PDV colour scheme to this control before any rows are built.
            Code.Configuracoes.Cor_PDV.InicializarCores(this, null);
            // Connection and store identifiers are copied once here. Later calls reuse this object
            // and only change its record fields.
            xTef = new Fit.Classe.code.clMovimentacao.Movimentacao_Pagamento.Fatura_Tefs()
            {
                StringConexao = Fit.Code.Configuracoes.StringConexao,
                Id_LojaMaster = Fit.Code.Configuracoes.Id_Loja,
                Id_Master = Fit.Code.Configuracoes.Id_Master
            };
            // The embedded administrative control reports closing here, which hands the keyboard
            // back to this control.
            CtrlAdministrativo.OnFechar += OnAdministrativoFechar;
            CtrlS2Pay.OnFechar += CtrlS2Pay_OnFechar;
            // The S2Pay control hands back its communication result so it can be stored against
            // the payment being refunded.
            CtrlS2Pay.OnGravarTransacao += CtrlS2Pay_OnGravarTransacao;
        }

        /// <summary>
        /// With a movement id, the date filter box is hidden and the alternative filter text is
        /// shown. The date fields are still filled and still passed to the query either way.
        /// </summary>
        public void Show(Guid? IdMov = null)
        {
            brdFiltro.Visibility = Visibility.Visible;
            TxtFiltro.Visibility = Visibility.Collapsed;
            if (IdMov.HasValue)
            {
                brdFiltro.Visibility = Visibility.Collapsed;
                TxtFiltro.Visibility = Visibility.Visible;
            }
            // The range runs from seven days before today to tomorrow, so payments made at any
            // time today fall inside it.
            txtDtInicial.Text = DateTime.Today.AddDays(-7).ToString("dd/MM/yyyy");
            txtDtFinal.Text = DateTime.Today.AddDays(1).ToString("dd/MM/yyyy");
            // This is the first access, so an empty result shows the "nothing found" row instead
            // of closing the screen.
            Registro_Pesquisar(IdMov, true);
        }

        /// <summary>
        /// Uses a local Fatura_Tefs that hides the field of the same name, so the shared listing
        /// object is left untouched while this record is saved.
        /// </summary>
        private void CtrlS2Pay_OnGravarTransacao(ResultadoComunicacao xResult,Guid? xIdFaturaPag, int? tpTransacaoTef = null)
        {
            Fit.Classe.code.clMovimentacao.Movimentacao_Pagamento.Fatura_Tefs xTef = new Fit.Classe.code.clMovimentacao.Movimentacao_Pagamento.Fatura_Tefs()
            {
                Id_Master = Fit.Code.Configuracoes.Id_Master,
                Id_LojaMaster = Fit.Code.Configuracoes.Id_Loja,
                StringConexao = Fit.Code.Configuracoes.StringConexao
            };
            xTef.IdFaturaPag = xIdFaturaPag;
            // The lookup is limited to records of this payment with status 4.
            xTef.IndStatus = 4;
            xTef.Registro_LocalizarFaturaPagStatus();
            // If the lookup returns 1 (the failure code checked elsewhere in this class), the TEF
            // id is taken from the communication result. Otherwise the record keeps whatever the
            // lookup set.
            if (xTef.RetNumero == 1)
            {
                xTef.IdFaturaTef = xResult.IdTef;
            }

            xTef.ArqRetorno = xResult._arquivo;
            xTef.ViaCliente = xResult._713_viaCliente;
            xTef.ViaEstabelecimento = xResult._715_viaEstab;
            xTef.TpComando = 1;
            // The stored status is the numeric value of the communication status reported by the
            // S2Pay control.
            xTef.IndStatus = (int)xResult.IndStatusComunicacao;
            xTef.Registro_Salvar();
        }

        /// <summary>
        /// Puts the list back on screen, releases the keyboard route, tells the parent the
        /// transaction is over and shows both cancel buttons again.
        /// </summary>
        private void CtrlS2Pay_OnFechar(QrCodeS2Pay.TpTela xTpTela)
        {
            this.Tag = null;
            CtrlS2Pay.Visibility = Visibility.Collapsed;
            GridEstornos.Visibility = Visibility.Visible;
            GridTransacao.Visibility = Visibility.Collapsed;
            OnEmTransacao?.Invoke(false);
            BtCancelarTransacaoAtual.Visibility = Visibility.Visible;
            BtCancelarTelaPai.Visibility = Visibility.Visible;
            // With a movement, PrimeiroAcesso is false, so the screen closes once no pending
            // refund remains. A date-range search keeps the screen open.
            Registro_Pesquisar(_IdMov, _IdMov.HasValue ? false : true);
        }

        private void Xcanc_OnApresentarS2Pay(Guid? xIdFaturaPag, int xTpTransacao, string QrCode = null, DateTime? Date = null)
        {
            // Marks the S2Pay control as the active sub-screen. ManipulaTeclaForm has no branch
            // for it, so keys still reach the main switch.
            this.Tag = CtrlS2Pay;
            // No QR code text means the PIN pad flow is shown. Otherwise the QR code is shown
            // together with the optional date. In both cases the integer transaction type is
            // converted to the S2Pay enum.
            if (string.IsNullOrWhiteSpace(QrCode))
            {
                CtrlS2Pay.ShowPinPad(QrCodeS2Pay.TpTela.Estorno, _IdMov, xIdFaturaPag, Converte.ToEnum<Classe.code.Integracoes.S2Pay.S2PayEnums.TpTransacaoPagamento>(xTpTransacao));

                CtrlS2Pay.Visibility = Visibility.Visible;
            }
            else
            {
                CtrlS2Pay.ShowQrCode(QrCodeS2Pay.TpTela.Estorno, _IdMov, xIdFaturaPag, Converte.ToEnum<Classe.code.Integracoes.S2Pay.S2PayEnums.TpTransacaoPagamento>(xTpTransacao), QrCode, Date);
                CtrlS2Pay.Visibility = Visibility.Visible;

            }
        }

        #region "Eventos e Delegates"
        public event Fechar OnFechou;
        public event EmTransacao OnEmTransacao;
        public delegate void Fechar();
        /// <summary>
        /// Keys go first to the administrative control when it is active, and stop there if it
        /// handles them. While a refund is running and its cancel button is visible, any key
        /// cancels the transaction. Only after that does the main key switch apply.
        /// </summary>
        void Code.IKeyDown.ManipulaTeclaForm(KeyEventArgs e)
        {
            if (Tag == CtrlAdministrativo)
            {
                CtrlAdministrativo.ManipulaTeclaForm(e);
                if (e.Handled) return;
            }
            if (Tag == GridTransacao)
            {
                if (BtCancelarTransacaoAtual.Visibility == Visibility.Visible)
                {
                    BtCancelarTransacaoAtual_Click(null, null);
                    e.Handled = true;
                    return;
                }
            }
            switch (e.Key)
            {
                case Key.Escape: {Registro_BotaoVoltar(); break;}
                case Key.Delete: {if (GridScroll.Tag == null) break; Button BtvIr = (Button)((Grid)((Button)GridScroll.Tag).Content).Children[8]; BtnEstornar_Click(BtvIr, null); break; }
                case Key.I: {if (GridScroll.Tag == null) break; Button BtvIr = (Button)((Grid)((Button)GridScroll.Tag).Content).Children[9]; BtnIgnorar_Click(BtvIr, null); break; }
                case Key.Up:
                // Arrow keys move the highlighted row only when at least one row exists.
                case Key.Down: { if(GridScroll.RowDefinitions.Count>0)Code.Configuracoes.Grid_PDV.ManipulaRegistrosGrid(Scroll, GridScroll, e.Key, this); break; }
                case Key.F9: {BtnAdministrativo_Click(null, null); break; }
            }
        }

        public void Registro_Display()
        {
            if (clDispositivos.Display.ModeloDisplay == clDisplay.TpModeloDisplay.Touch_Preta) { }
        }
        #endregion


        #region "Fechar a Tela Principal do Caixa"
        /// <summary>
        /// When a movement is set and it still has pending refunds, the user must choose "Sair" to
        /// leave. Any other answer stays on the screen. After that, a login check with permission
        /// 530104 runs before OnFechou is raised.
        /// </summary>
        public void Registro_BotaoVoltar()
        {
            if (_IdMov.HasValue)
            {
                Fit.Classe.code.clMovimentacao.Movimentacao_Pagamento.Fatura_Tefs xTefs = new Classe.code.clMovimentacao.Movimentacao_Pagamento.Fatura_Tefs();

                xTefs.StringConexao = Code.Configuracoes.StringConexao;
                xTefs.Id_Master = Code.Configuracoes.Id_Master;
                xTefs.Id_LojaMaster = Code.Configuracoes.Id_Loja;
                // The current time is used as both range limits, and the movement id narrows the
                // list.
                var xLista =  xTefs.Registro_ListaTefsEstorno(DateTime.Now, DateTime.Now, _IdMov);
                if (xLista.Count > 0)
                {
                    if (Code.Configuracoes.MostrarMensagem("Estorno de TEF", "Tem certeza que deseja sair sem efetuar o estorno?", Mensagem.TpMensagem.Pergunta, new string[] { "Ficar nessa tela", "Sair" }, "Ficar nessa tela") != "Sair")
                        return;
                }
            }
            String ConfirmaLogin = String.Empty;
            bool primeiro = false;
            while (true)
            {
                // The returned value is not used here. Only ConfirmaLogin decides the outcome:
                // null means no permission, a value that converts to true means accepted, and
                // anything else asks for the login again.
                int ValidaPermissao = Code.Configuracoes.ValidarPermissao(530104, primeiro, Code.Configuracoes.Login_Master, Code.Configuracoes.Id_Master, "Confirme seu Login para voltar", out ConfirmaLogin);
                if (ConfirmaLogin == null)
                {
                    //Sem autorização para acessar esta Tela.
                    Code.Configuracoes.MostrarMensagem("Permissão", "O usuário não tem permissão para sair dessa tela", Mensagem.TpMensagem.Erro);
                    return;
                }
                if (Converte.CBool(Converte.CInt(ConfirmaLogin)))
                {
                    //Permissão aceita | Prossegue
                    break;
                }
                primeiro = true;//Senha Invalida não conta tentativa | Volta para Login e Senha
            }
            OnFechou?.Invoke();
        }

        private void BtnCancelarTela_Click(object sender, RoutedEventArgs e)
        {
            Registro_BotaoVoltar();
        }
        #endregion

        #region "Grids"
        private void Registro_LimparGrid_Operacoes(bool xSemRegistro)
        {
            GridScroll.Children.Clear();
            GridScroll.RowDefinitions.Clear();

            if (xSemRegistro)
            {
                GridScroll.Tag = null;
                RowDefinition xLinhaGrid = new RowDefinition();
                GridScroll.RowDefinitions.Add(xLinhaGrid);
                Button BrdSemProd = new Button();
                BrdSemProd.Name = "BrdSemProd";
                BrdSemProd.Background = (SolidColorBrush)this.FindResource("Terciaria_Background");
                BrdSemProd.Focusable = false;
                BrdSemProd.Margin = new Thickness(0);
                BrdSemProd.Padding = new Thickness(0);
                BrdSemProd.Tag = GridScroll;
                BrdSemProd.Template = (ControlTemplate)this.FindResource("BotaoPadrao");
                BrdSemProd.OverridesDefaultStyle = true;
                BrdSemProd.Height = 48;
                BrdSemProd.VerticalContentAlignment = VerticalAlignment.Center;
                BrdSemProd.HorizontalContentAlignment = HorizontalAlignment.Center;
                // The border is fully transparent (alpha 00) but 3 pixels thick, the same as the
                // rows built by RetornaGridReg.
                BrdSemProd.BorderBrush = (Brush)new BrushConverter().ConvertFrom("#00FFFFFF");
                BrdSemProd.BorderThickness = new Thickness(3);
                BrdSemProd.Cursor = Cursors.Hand;
                TextBlock lblSemProd = new TextBlock();
                lblSemProd.Foreground = (SolidColorBrush)this.FindResource("Terciaria_ForeColor");
                lblSemProd.FontSize = 20;
                lblSemProd.Text = "Nenhuma Operação foi Localizada";
                lblSemProd.TextAlignment = TextAlignment.Center;
                lblSemProd.HorizontalAlignment = HorizontalAlignment.Center;
                BrdSemProd.Content = lblSemProd;
                GridScroll.Children.Add(BrdSemProd);
                Grid.SetRow(BrdSemProd, GridScroll.RowDefinitions.Count - 1);
                Grid.SetColumn(BrdSemProd, 0);
            }
        }
        #endregion

        #region "Pesquisar"

        /// <summary>
        /// Kept between calls so that closing, ignoring, the S2Pay screen and finished refunds all
        /// search the same movement again. It is only updated after the dates pass validation.
        /// </summary>
        private Guid? _IdMov = null;
        /// <summary>
        /// The loading overlay is hidden in the finally block on every path, including the early
        /// return for invalid dates. Any exception is swallowed and leaves only the placeholder
        /// row.
        /// </summary>
        private void Registro_Pesquisar(Guid? IdMov=null,bool PrimeiroAcesso=true)
        {

            Configuracoes.MostrarCarregando("Procurando Estornos", "Estamos procurando os Estornos disponíveis no sistema");
            try
            {
                // Invalid dates leave the grid and _IdMov as they were.
                if (!Code.Configuracoes.ValidarDataInicialFinal(txtDtInicial, txtDtFinal, true, "Validação de Data", ""))
                {
                    return;
                }
                _IdMov = IdMov;

                var xLista = xTef.Registro_ListaTefsEstorno(Converte.CDate(txtDtInicial.Text), Converte.CDate(txtDtFinal.Text),IdMov);
                // A query failure shows the detail text and the placeholder row, and never closes
                // the screen.
                if (xTef.RetNumero == 1)
                {
                    Code.Configuracoes.MostrarMensagem("Carregamento de Estornos", "Não foi possível carregar os estornos pendentes. Detalhe: " + xTef.RetTexto, Mensagem.TpMensagem.Erro);
                    Registro_LimparGrid_Operacoes(true);
                    return;
                }

                if (xLista == null || xLista.Count == 0)
                {
                    Registro_LimparGrid_Operacoes(true);
                    // An empty result on a refresh after an action closes the control. On first
                    // access the placeholder row stays visible.
                    if(!PrimeiroAcesso) OnFechou?.Invoke();
                    return;
                }
                else
                {
                    Registro_LimparGrid_Operacoes(false);

                    // When called with false, Registro_LimparGrid_Operacoes leaves Tag pointing at
                    // the old row button, so its focus highlight is removed here before Tag is
                    // cleared.
                    if (GridScroll.Tag != null)
                    {
                        Code.Configuracoes.Grid_PDV.RetiraFocusRegistro((Button)GridScroll.Tag);
                    }
                    GridScroll.Tag = null;
                    foreach (var row in xLista)
                    {
                        RowDefinition xLinhaGrid = new RowDefinition();
                        GridScroll.RowDefinitions.Add(xLinhaGrid);
                        // Each pending payment becomes one grid row, added in the order the list
                        // returns them.
                        Button BrdProd = RetornaGridReg(row.fat_idFaturaTef.ToString(),row.fat_descTpTransacao, row.fat_tpTransacao, row.mov_docDest, row.fat_vPago, row.fat_codNSU, row.fat_codAut, row.mov_nNf,row.fat_dRetorno.ToString(), row.mov_tpMov, row.pag_descPag, row.fat_numCartao, row.fat_bandeira);
                        GridScroll.Children.Add(BrdProd);
                        Grid.SetRow(BrdProd, GridScroll.RowDefinitions.Count - 1);
                        Grid.SetColumn(BrdProd, 0);
                    }
                    if (GridScroll.Children.Count > 0)
                    {
                        Button BrdProd = (Button)GridScroll.Children[0];
                        GridScroll.Tag = BrdProd;
                        // Focus is applied through a one-millisecond timer that stops itself after
                        // its first tick. This lets the new rows be laid out before Grid_PDV
                        // scrolls to and highlights the first one.
                        System.Windows.Threading.DispatcherTimer EventoTime = new System.Windows.Threading.DispatcherTimer();
                        EventoTime.Tick += delegate (object s, EventArgs ev)
                        {
                            Code.Configuracoes.Grid_PDV.AdicionaFocusRegistro(Scroll, GridScroll, BrdProd, true, this);
                            GridScroll.Tag = BrdProd;
                            ((System.Windows.Threading.DispatcherTimer)s).Stop();
                        };
                        EventoTime.Interval = new TimeSpan(0, 0, 0, 0,1);
                        EventoTime.Start();
                    }
                }
            }
            catch
            {
                Registro_LimparGrid_Operacoes(true);
            }
            finally { Code.Configuracoes.OcultarCarregando(); }
        }
        /// <summary>
        /// Builds one 100-pixel row. Three equal star rows each take about a third of its height.
        /// Two icon buttons on the left span all three rows, the text lines sit in the star column,
        /// and the movement type, coupon number, caption and amount sit to the right.
        /// </summary>
        private Button RetornaGridReg(string xIdTef,string xDescTipoTransacao,int xTpTransacao,string xDoc, decimal xValor, string xNSU, string xCodAutorizacao, int xNumCupom,string xDataEmissao, int xTpMov,string xFPag,string xNumCartao,string xBandeira)
        {
            Button RetornaBotao = new Button();
            // Hyphens are removed because an element Name may only contain identifier characters.
            RetornaBotao.Name = "BrdProd" + xIdTef.Replace("-","");
            RetornaBotao.Focusable = false;
            RetornaBotao.Background = (SolidColorBrush)this.FindResource("Terciaria_Background");
            RetornaBotao.Margin = new Thickness(0, 0, 0,0);
            RetornaBotao.Padding = new Thickness(0,0,0,0);
            RetornaBotao.Tag = GridScroll;
            RetornaBotao.Height = 100;
            RetornaBotao.Template = (ControlTemplate)this.FindResource("BotaoPadrao");
            RetornaBotao.OverridesDefaultStyle = true;
            RetornaBotao.BorderBrush = (Brush)new BrushConverter().ConvertFrom("#00FFFFFF");
            RetornaBotao.BorderThickness = new Thickness(3);
            RetornaBotao.Cursor = Cursors.Hand;
            RetornaBotao.HorizontalContentAlignment = HorizontalAlignment.Stretch;
            RetornaBotao.VerticalContentAlignment = VerticalAlignment.Stretch;

            Grid grdFundo = new Grid();
            grdFundo.Margin = new Thickness(-1);// -1 para corrigir a borda de focus que fica sobressaindo no Fundo Grid

            // A collapsed label holding the TEF id. It is child 0 and takes no space in the
            // layout.
            TextBlock lblIdTef = new TextBlock();
            lblIdTef.Text = xIdTef;
            lblIdTef.Visibility = Visibility.Collapsed;
            grdFundo.Children.Add(lblIdTef);

            //Linha 1
            TextBlock txtDoc = new TextBlock();
            txtDoc.Inlines.Add("Transação: ");
            // The integer type is cast to the S2Pay enum. An undefined value prints as its number.
            txtDoc.Inlines.Add(new Bold(new Run(((Fit.Classe.code.Integracoes.S2Pay.S2PayEnums.TpTransacaoPagamento)xTpTransacao).ToString() + " - " + xFPag)));
            // The document is shown only when it is present and differs from the default client
            // document.
            if(!string.IsNullOrWhiteSpace(xDoc)&& !xDoc.Equals(Code.Configuracoes.Doc_Cliente_Padrao))
            {
                txtDoc.Inlines.Add(" Documento: ");
                txtDoc.Inlines.Add(new Bold(new Run(Funcoes.FormataDocumento(xDoc) + "")));
            }
            txtDoc.FontSize = 18;
            txtDoc.Name = "txtDoc";
            txtDoc.Foreground = (SolidColorBrush)this.FindResource("Terciaria_DestaqueForeColor");
            txtDoc.Margin = new Thickness(10, 0, 0, 0);
            txtDoc.VerticalAlignment = VerticalAlignment.Bottom;
            txtDoc.TextWrapping = TextWrapping.NoWrap; txtDoc.TextTrimming = TextTrimming.CharacterEllipsis;


            grdFundo.Children.Add(txtDoc);



            TextBlock lblVlProd = new TextBlock();
            lblVlProd.TextAlignment = TextAlignment.Right;
            lblVlProd.Text = "Valor Total";
            lblVlProd.FontSize = 14;
            lblVlProd.Foreground = (SolidColorBrush)this.FindResource("Terciaria_ForeColor");
            lblVlProd.Margin = new Thickness(5,0,10,0);
            lblVlProd.TextWrapping = TextWrapping.NoWrap;lblVlProd.TextTrimming = TextTrimming.CharacterEllipsis;
            lblVlProd.VerticalAlignment = VerticalAlignment.Bottom;
            grdFundo.Children.Add(lblVlProd);


            //Linha 2
            TextBlock txtEMail = new TextBlock();
            txtEMail.Inlines.Add("NSU: ");
            // Appending an empty string turns a null NSU into empty text instead of failing.
            txtEMail.Inlines.Add(new Bold(new Run(xNSU + "")));
            txtEMail.Inlines.Add(" Autorização: ");
            txtEMail.Inlines.Add(new Bold(new Run(xCodAutorizacao + "")));
            txtEMail.FontSize = 18;
            txtEMail.Foreground = (SolidColorBrush)this.FindResource("Terciaria_ForeColor");
            txtEMail.Margin = new Thickness(10, 0, 0,0);
            txtEMail.TextWrapping = TextWrapping.NoWrap; txtEMail.TextTrimming = TextTrimming.CharacterEllipsis;
            txtEMail.VerticalAlignment = VerticalAlignment.Center;
            grdFundo.Children.Add(txtEMail);

            //Linha 3
            TextBlock lblCartao = new TextBlock();
            lblCartao.Inlines.Add("Cartão: ");
            lblCartao.Inlines.Add(new Bold(new Run(xNumCartao + "")));
            lblCartao.Inlines.Add(" Bandeira: ");
            lblCartao.Inlines.Add(new Bold(new Run(xBandeira + "")));
            lblCartao.FontSize = 18;
            lblCartao.Foreground = (SolidColorBrush)this.FindResource("Terciaria_ForeColor");
            lblCartao.Margin = new Thickness(10, 0, 0, 0);
            lblCartao.TextWrapping = TextWrapping.NoWrap; lblCartao.TextTrimming = TextTrimming.CharacterEllipsis;
            lblCartao.VerticalAlignment = VerticalAlignment.Top;
            grdFundo.Children.Add(lblCartao);

            // 3
            TextBlock lblVlLiq = new TextBlock();
            // The amount is formatted by Configuracoes.RetornaValor and drawn as the large bold
            // figure.
            lblVlLiq.Text = Code.Configuracoes.RetornaValor(xValor);
            lblVlLiq.TextWrapping = TextWrapping.NoWrap;
            lblVlLiq.FontSize = 32;
            lblVlLiq.FontWeight = FontWeights.Bold;
            lblVlLiq.Foreground = (SolidColorBrush)this.FindResource("Terciaria_ForeColor");
            lblVlLiq.Margin = new Thickness(0, 5, 10, 0);
            lblVlLiq.TextWrapping = TextWrapping.NoWrap; lblVlLiq.TextTrimming = TextTrimming.CharacterEllipsis;
            lblVlLiq.TextAlignment = TextAlignment.Right;
            lblVlLiq.VerticalAlignment = VerticalAlignment.Top;
            grdFundo.Children.Add(lblVlLiq);

            // 4
            TextBlock lblMotivoDev = new TextBlock();
            lblMotivoDev.TextAlignment = TextAlignment.Right;
            // Shows the movement type description without its prefix.
            lblMotivoDev.Text = Classe.code.clMovimentacao.RetornaDescricaoTipo(xTpMov,false,false,"semPrefixo");
            lblMotivoDev.FontSize = 14;
            lblMotivoDev.Foreground = (SolidColorBrush)this.FindResource("Terciaria_ForeColor");
            lblMotivoDev.Margin = new Thickness(10, 0, 20, 0);
            lblMotivoDev.TextWrapping = TextWrapping.NoWrap; lblMotivoDev.TextTrimming = TextTrimming.CharacterEllipsis;
            lblMotivoDev.VerticalAlignment = VerticalAlignment.Bottom;
            grdFundo.Children.Add(lblMotivoDev);

            //5
            TextBlock lblNrCupom = new TextBlock();
            lblNrCupom.TextAlignment = TextAlignment.Right;
            lblNrCupom.Text = xNumCupom.ToString();
            lblNrCupom.FontSize = 32;
            lblNrCupom.Foreground = (SolidColorBrush)this.FindResource("Terciaria_DestaqueForeColor");
            lblNrCupom.Margin = new Thickness(10, 5, 20, 0);
            lblNrCupom.TextWrapping = TextWrapping.NoWrap; lblNrCupom.TextTrimming = TextTrimming.CharacterEllipsis;
            lblNrCupom.VerticalAlignment = VerticalAlignment.Top;
            grdFundo.Children.Add(lblNrCupom);



            RowDefinition LinhaOp1 = new RowDefinition(); LinhaOp1.Height = new GridLength(1, GridUnitType.Star);
            grdFundo.RowDefinitions.Add(LinhaOp1);
            RowDefinition LinhaOp2 = new RowDefinition(); LinhaOp2.Height = new GridLength(1, GridUnitType.Star);
            grdFundo.RowDefinitions.Add(LinhaOp2);
            RowDefinition LinhaOp3 = new RowDefinition(); LinhaOp3.Height = new GridLength(1, GridUnitType.Star);
            grdFundo.RowDefinitions.Add(LinhaOp3);

            // Five columns: two auto-sized columns for the icon buttons, one star column that
            // takes the remaining width for the text, then two auto-sized columns.
            ColumnDefinition xColuna1 = new ColumnDefinition(); xColuna1.Width = GridLength.Auto;
            grdFundo.ColumnDefinitions.Add(xColuna1);
            ColumnDefinition xColuna2 = new ColumnDefinition(); xColuna2.Width = GridLength.Auto;
            grdFundo.ColumnDefinitions.Add(xColuna2);
            ColumnDefinition xColuna3 = new ColumnDefinition(); xColuna3.Width = new GridLength(1, GridUnitType.Star);
            grdFundo.ColumnDefinitions.Add(xColuna3);
            ColumnDefinition xColuna4 = new ColumnDefinition(); xColuna4.Width = GridLength.Auto;
            grdFundo.ColumnDefinitions.Add(xColuna4);
            ColumnDefinition xColuna5 = new ColumnDefinition(); xColuna5.Width = GridLength.Auto;
            grdFundo.ColumnDefinitions.Add(xColuna5);

            Button xBtOpcao1 = new Button();
            Image xImgBtOpc1 = new Image();xImgBtOpc1.Margin = new Thickness(0);xImgBtOpc1.VerticalAlignment = VerticalAlignment.Center;
            xImgBtOpc1.Loaded += Code.Configuracoes.Cor_PDV.ImageTerciaria_Loaded;
            xImgBtOpc1.Width = 40; xImgBtOpc1.Height = 40;
            xImgBtOpc1.HorizontalAlignment = HorizontalAlignment.Center;
            xImgBtOpc1.Source = new BitmapImage(new Uri("pack://application:,,,/Images/Devolver.png"));
            xBtOpcao1.Content = xImgBtOpc1;
            xBtOpcao1.Padding = new Thickness(0);
            xBtOpcao1.FontSize = 15;
            xBtOpcao1.Opacity = 0.9;
            xBtOpcao1.ToolTip = "Estornar Transação";
            xBtOpcao1.Focusable = false;
            xBtOpcao1.Width = 60;
            xBtOpcao1.Height = 60;
            xBtOpcao1.Margin = new Thickness(10, 0, 0, 0);
            // Reuses the template of the BtnRefEstoque button declared in the control's markup.
            xBtOpcao1.Template = BtnRefEstoque.Template;

            Button xBtOpcao2 = new Button();
            Image xImgBtOpc2 = new Image(); xImgBtOpc2.Margin = new Thickness(0); xImgBtOpc2.VerticalAlignment = VerticalAlignment.Center;
            xImgBtOpc2.Loaded += Code.Configuracoes.Cor_PDV.ImageTerciaria_Loaded;
            xImgBtOpc2.Width = 40; xImgBtOpc2.Height = 40;
            xImgBtOpc2.HorizontalAlignment = HorizontalAlignment.Center;
            xImgBtOpc2.Source = new BitmapImage(new Uri("pack://application:,,,/Images/Deletar.png"));
            xBtOpcao2.Content = xImgBtOpc2;
            xBtOpcao2.Padding = new Thickness(0);
            xBtOpcao2.FontSize = 15;
            xBtOpcao2.Opacity = 0.9;
            xBtOpcao2.ToolTip = "Informar Estorno Manual (Ignorar)";
            xBtOpcao2.Focusable = false;
            xBtOpcao2.Width = 60;
            xBtOpcao2.Height = 60;
            xBtOpcao2.Margin = new Thickness(10,0,10,0);
            xBtOpcao2.Template = BtnRefEstoque.Template;

            #region Botao Função 1 (Estornar)
            xBtOpcao1.Background = new SolidColorBrush(Colors.Transparent);
            xBtOpcao1.BorderThickness = new Thickness(0);
            xBtOpcao1.VerticalContentAlignment = VerticalAlignment.Center;
            xBtOpcao1.HorizontalContentAlignment = HorizontalAlignment.Center;
            xBtOpcao1.Foreground = (SolidColorBrush)this.FindResource("Terciaria_ImageColor");
            xBtOpcao1.Visibility = Visibility.Visible;
            // Both action buttons carry the TEF id as a string in Tag. Their handlers convert it
            // back with Converte.CGuid.
            xBtOpcao1.Click += BtnEstornar_Click;
            xBtOpcao1.Tag = xIdTef;
            grdFundo.Children.Add(xBtOpcao1);
            #endregion
            #region Botao Funcao 2 (Ignorar)
            xBtOpcao2.Background = new SolidColorBrush(Colors.Transparent);
            xBtOpcao2.BorderThickness = new Thickness(0);
            xBtOpcao2.VerticalContentAlignment = VerticalAlignment.Center;
            xBtOpcao2.HorizontalContentAlignment = HorizontalAlignment.Center;
            xBtOpcao2.Foreground = (SolidColorBrush)this.FindResource("Terciaria_ImageColor");
            xBtOpcao2.Visibility = Visibility.Visible;
            xBtOpcao2.Click += BtnIgnorar_Click;
            xBtOpcao2.Tag = xIdTef;
            grdFundo.Children.Add(xBtOpcao2);
            #endregion

            Grid.SetColumn(xBtOpcao1, 0);
            Grid.SetColumn(xBtOpcao2, 1);
            Grid.SetRow(xBtOpcao1, 0);
            Grid.SetRow(xBtOpcao2, 0);
            Grid.SetRowSpan(xBtOpcao1, 3);
            Grid.SetRowSpan(xBtOpcao2, 3);

            Grid.SetRow(txtDoc, 0);
            Grid.SetRow(lblVlLiq, 1);
            Grid.SetRowSpan(lblVlLiq, 2);
            Grid.SetRow(txtEMail, 1);
            Grid.SetColumn(txtDoc, 2);
            Grid.SetColumn(lblMotivoDev, 3);
            Grid.SetRow(lblMotivoDev, 0);
            Grid.SetColumn(lblNrCupom, 3);
            Grid.SetRow(lblNrCupom, 1);
            Grid.SetRowSpan(lblNrCupom, 2);
            Grid.SetColumn(txtEMail, 2);
            Grid.SetColumn(lblVlLiq, 5);
            Grid.SetRow(lblCartao, 2);
            Grid.SetColumn(lblCartao, 2);
            Grid.SetRow(lblVlProd, 0);
            Grid.SetColumn(lblVlProd, 5);


            RetornaBotao.Content = grdFundo;

            return RetornaBotao;
        }

        #region Eventos de Click no
        /// <summary>
        /// The sender must be a row refund button, either clicked or passed in by the Delete
        /// shortcut, because its Tag holds the id. Tag is set to GridTransacao first so keys can
        /// cancel once the refund is running. The overlay only covers starting the engine.
        /// </summary>
        private void BtnEstornar_Click(object sender, RoutedEventArgs e)
        {
            Configuracoes.MostrarCarregando("Estorno de Operação", "Realizando Estorno de Operação pendente" );
            Tag = GridTransacao;
            xcanc.Registro_EstornarPagamentos(Converte.CGuid(((Button)sender).Tag), null);
            GridEstornos.Visibility = Visibility.Collapsed;
            GridTransacao.Visibility = Visibility.Visible;
            lblStatus.Text = "Iniciando Comunicação";
            // Tells the parent that a transaction is in progress, passing true to block it.
            // Xcanc_FinalizouTransacao, or CtrlS2Pay_OnFechar after a refund screen, sends false.
            OnEmTransacao?.Invoke(true);
            // For terminal methods outside this list, the current transaction cannot be cancelled,
            // so both cancel buttons are hidden until the end of the transaction shows them again.
            if (Configuracoes.MetodoComunicacaoTef != Configuracoes.TpMetodoTef.PayGoDll &&
                Configuracoes.MetodoComunicacaoTef != Configuracoes.TpMetodoTef.SafrapayTef &&
                Configuracoes.MetodoComunicacaoTef != Configuracoes.TpMetodoTef.Sitef &&
                Configuracoes.MetodoComunicacaoTef != Configuracoes.TpMetodoTef.PagSeguro &&
                Configuracoes.MetodoComunicacaoTef != Configuracoes.TpMetodoTef.Aditum &&
                Configuracoes.MetodoComunicacaoTef!=Configuracoes.TpMetodoTef.PayTef)
            {
                BtCancelarTransacaoAtual.Visibility = Visibility.Collapsed;
                BtCancelarTelaPai.Visibility = Visibility.Collapsed;
            }
            Configuracoes.OcultarCarregando();
        }

        /// <summary>
        /// Only an answer of exactly "Sim" marks the payment as ignored.
        /// </summary>
        private void BtnIgnorar_Click(object sender, RoutedEventArgs e)
        {
            if(Configuracoes.MostrarMensagem("Ignorar Transação", "Deseja marcar esta transação como IGNORADA?\nObs.: Esta opção deve ser utilizada apenas nos casos: \n * Estorno Manual da Transação.\n * Estorno não será realizado pelo Sistema.",Mensagem.TpMensagem.Pergunta)=="Sim")
            {
                Registro_IgnorarTef(Converte.CGuid(((Button)sender).Tag));
            }
        }

        #endregion

        /// <summary>
        /// The update goes through BeginInvoke so the label is changed on the control's dispatcher
        /// thread, whichever thread raises the event.
        /// </summary>
        private void OnTefStatusAlterado(string Mensagem)
        {
            this.Dispatcher.BeginInvoke(new Action(() =>
            {
                lblStatus.Text = Mensagem;
            }));
            return;
        }

        /// <summary>
        /// The restore of the list is queued first, so it runs before the error dialog or the
        /// refresh queued after it. A failure is either a non-zero code or a missing id.
        /// </summary>
        private void Xcanc_FinalizouTransacao(int xRetNumero, string xRetTexto, Guid? xIdFaturaTef)
        {
            this.Dispatcher.BeginInvoke(new Action(() =>
            {
                
                GridEstornos.Visibility = Visibility.Visible;
                GridTransacao.Visibility = Visibility.Collapsed;
                OnEmTransacao?.Invoke(false);
                BtCancelarTransacaoAtual.Visibility = Visibility.Visible;
                BtCancelarTelaPai.Visibility = Visibility.Visible;
            }));
            if (xRetNumero != 0 || !xIdFaturaTef.HasValue)
            {
                this.Dispatcher.BeginInvoke(new Action(() =>
                {
                    Code.Configuracoes.MostrarMensagem("Estornar Operação", "Erro ao estornar a Operação selecionada."+(!string.IsNullOrEmpty(xRetTexto)?" Detalhe: "+xRetTexto:""), Mensagem.TpMensagem.Erro);
                }));
            }
            else
            {
                // On success, the receipt text for the refunded TEF is built and sent to the
                // thermal printer on the calling thread, before the list is refreshed.
                string xImpresso = Code.Configuracoes.Registro_ImprimirTef(new List<Tuple<Guid, int>>() { new Tuple<Guid, int>(xIdFaturaTef.Value,0) },true);

                Impressao.ImprimirPorta(clDispositivos.ImpressoraTermica.Impressor.Impressor, xImpresso, clDispositivos.ImpressoraTermica.Impressor.Porta, 1);

                this.Dispatcher.BeginInvoke(DispatcherPriority.Normal, new Action(() =>
                {
                    Code.Configuracoes.OcultarCarregando();
                    // PrimeiroAcesso is false, so the screen closes when the refunded payment was
                    // the last pending one.
                    Registro_Pesquisar(_IdMov, false);

                }));
            }
        }
        #endregion

        /// <summary>
        /// A manual search always drops the movement filter, so _IdMov becomes null and only the
        /// date range applies.
        /// </summary>
        private void BtnPesquisar_Click(object sender, RoutedEventArgs e)
        {
            Registro_Pesquisar(null,true);
        }

        private void BtnAdministrativo_Click(object sender, RoutedEventArgs e)
        {

            // PayGoDll and Sitef use the embedded administrative screen, which also takes over
            // keys through Tag. Every other method runs the operation directly.
            if (Configuracoes.MetodoComunicacaoTef == Configuracoes.TpMetodoTef.PayGoDll || Configuracoes.MetodoComunicacaoTef == Configuracoes.TpMetodoTef.Sitef)
            {
                CtrlAdministrativo.Visibility = Visibility.Visible;
                this.Tag = CtrlAdministrativo;
            }
            else
            {
                ResultadoComunicacao result;
                int Ret;
                string Msg;
                // The identifier is the current day, month, hour, minute and second, two digits
                // each, giving 10 characters.
                Transacoes.Registro_OperacaoAdministrativa((int)Configuracoes.MetodoComunicacaoTef, DateTime.Now.ToString("ddMMHHmmss"),
                    Rede.NÃOINFORMADO, out result, out Ret, out Msg);

                // A return of 1 shows the message. A null result with any other return ends
                // silently.
                if (Ret == 1)
                {
                    Code.Configuracoes.MostrarMensagem("Operação Administrativa", Msg, Mensagem.TpMensagem.Erro);
                    return;
                }
                if (result == null)
                {
                    return;
                }
                // The merchant copy comes first, then the customer copy, each with double quotes
                // removed and wrapped in the printer markup tags. The _029_ImpVia text is used
                // only when neither copy produced any output.
                StringBuilder Impresso = new StringBuilder();
                if (!string.IsNullOrEmpty(result._715_viaEstab))
                {
                    Impresso.Append("<cond>" + result._715_viaEstab.Replace("\"", ""));
                    Impresso.Append("</cond>");
                    Impresso.Append("<guilhotina>");
                }
                if (!string.IsNullOrEmpty(result._713_viaCliente))
                {
                    Impresso.Append("<cond>" + result._713_viaCliente.Replace("\"", ""));
                    Impresso.Append("</cond>");
                    Impresso.Append("<guilhotina>");
                }

                if (string.IsNullOrWhiteSpace(Impresso.ToString()) && !string.IsNullOrWhiteSpace(result._029_ImpVia))
                {
                    Impresso.Append("<cond>" + result._029_ImpVia.Replace("\"", ""));
                    Impresso.Append("</cond>");
                    Impresso.Append("<guilhotina>");
                }

                // Printing happens only when there is text and the user answers "Sim".
                if (!string.IsNullOrEmpty(Impresso.ToString()))
                    if (Code.Configuracoes.MostrarMensagem("Operação Administrativa",
                        "Deseja realizar a impressão do retorno da operação?", Mensagem.TpMensagem.Pergunta) == "Sim")
                        Impressao.ImprimirPorta(clDispositivos.ImpressoraTermica.Impressor.Impressor, Impresso.ToString(),
                            clDispositivos.ImpressoraTermica.Impressor.Porta, 1);
            }

        }

        private void OnAdministrativoFechar()
        {
            CtrlAdministrativo.Visibility = Visibility.Collapsed;
            this.Tag = null;
        }

        /// <summary>
        /// Requires login confirmation for permission 540117, loads the record into the shared
        /// xTef, stores who confirmed, sets status 7 and saves it as ignored. Every failure,
        /// including refusing permission, ends in the alert shown by the catch block.
        /// </summary>
        private void Registro_IgnorarTef(Guid? xIdTef)
        {
            try
            {
                String ConfirmaLogin = String.Empty;
                bool primeiro = false;
                int ValidaPermissao;
                while (true)
                {
                    ValidaPermissao = Code.Configuracoes.ValidarPermissao(540117, primeiro, Code.Configuracoes.Login_Master, 0, "Confirme seu Login para ignorar a transação TEF", out ConfirmaLogin);
                    if (ConfirmaLogin == null)
                    {
                        //Sem autorização para acessar esta Tela.
                        throw new Exception("O usuário não tem permissão para ignorar a transação TEF");
                    }
                    if (Converte.CBool(Converte.CInt(ConfirmaLogin)))
                    {
                        //Permissão aceita | Prossegue
                        break;
                    }
                    primeiro = true;//Senha Invalida não conta tentativa | Volta para Login e Senha
                }

                // Lookup and save reuse the shared object, so its RetNumero reflects each step in
                // turn.
                xTef.IdFaturaTef = xIdTef;
                xTef.Registro_LocalizarID();

                if (xTef.RetNumero == 1)
                {
                    throw new Exception(xTef.RetTexto);
                }

                // ValidaPermissao holds the value from the accepted login attempt, so the note
                // records that result.
                xTef.MsgOperador = "Login Responsável: " + ValidaPermissao;
                xTef.IndStatus = 7;
                xTef.Registro_Ignorar();

                if (xTef.RetNumero == 1)
                {
                    throw new Exception(xTef.RetTexto);
                }

                // With a movement, an empty list after ignoring closes the screen, the same as
                // after a refund.
                Registro_Pesquisar(_IdMov,_IdMov.HasValue?false:true);
            }
            catch (Exception ex)
            {
                Configuracoes.MostrarMensagem("Ignorar TEF", ex.Message, Mensagem.TpMensagem.Alerta);
            }
        }

        /// <summary>
        /// Public so the owner can cancel as well. Clearing Tag stops keys from being routed to the
        /// transaction panel.
        /// </summary>
        public void BtCancelarTransacaoAtual_Click(object sender, RoutedEventArgs e)
        {
            xcanc.CancelarTransacaoAtual();
            Tag = null;
        }
   }
}
