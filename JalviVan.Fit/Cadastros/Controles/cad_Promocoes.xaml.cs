/*
 * Edits one promotion record in a WPF form, copying the fields into a shared Promocao_Dados object
 * that loads, saves and deactivates the record and reports failure through RetNumero and RetTexto.
 * Five rule sub-controls show the promotion's rules. They follow the id through the IdPromocao
 * setter. They raise search and edit events that this control turns into two overlays: a generic
 * product search and an items editor. The control that opened the search is kept in CtrAtual so
 * that the chosen product goes back to it. Show loads the current record and keeps the query grid
 * for paging, and Escape or the exit button raise OnFechou.
 */
using JalviVan.Fit.Classe.code;
using static JalviVan.Fit.Classe.code.clCaixa;
using static JalviVan.Fit.Classe.code.clPromocao;
using static JalviVan.Fit.Classe.code.clProduto;
using JalviVan.Fit.Code;
using JalviVan.Fit.Style;
using TorleRix.Util;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Media.Imaging;
using System.Windows.Threading;

namespace JalviVan.Fit.Cadastros.Controles
{
    /// <summary>
    /// Lógica interna para cad_Promocoes.xaml
    /// </summary>
    public partial class cad_Promocoes : UserControl, IKeyDown
    {
        /// <summary>
        /// Shared data object, created in the constructor with the connection string and master and
        /// store ids. Every operation sets its properties, calls one of its methods and then treats
        /// RetNumero == 1 as failure and RetTexto as the detail.
        /// </summary>
        Classe.code.clPromocao.Promocao_Dados xPromocao;

        public delegate void Fechar();
        /// <summary>
        /// Raised by FecharTela with no arguments, both for the exit button and for Escape.
        /// </summary>
        public event Fechar OnFechou;

        /// <summary>
        /// The control that last opened the generic search, either a cad_PromocoesRegras or a
        /// cad_PromocoesRegrasItens. It is needed because the search's OnFechar only passes the
        /// selected id and the list, not who asked. It is null until the first search.
        /// </summary>
        object CtrAtual = null;

        /// <summary>
        /// Title passed to every message box shown by this screen.
        /// </summary>
        private string TituloTela = "Promoções";

        /// <summary>
        /// The setter passes the id on to all five rule sub-controls so their grids refer to the
        /// same promotion. Assigning the backing field directly would leave them pointing at the
        /// old id. The setter does not reload the form, so callers follow it with
        /// Registro_Preencher.
        /// </summary>
        public Guid? IdPromocao
        {
            get { return idpromocao; }
            set
            {
                idpromocao = value;
                CtrAtacado.IdPromocao = idpromocao;
                CtrRegraDePor.IdPromocao = idpromocao;
                CtrResumo.IdPromocao = idpromocao;
                CrtLevaXPagueYV2.IdPromocao = idpromocao;
                CrtLevaXPagueY.IdPromocao = idpromocao;
            }
        }

        /// <summary>
        ///  Grid pesquisado na consulta, utilizado na paginação
        /// </summary>
        public DataTable GridConsulta { get; internal set; }

        /// <summary>
        /// Null means a new, unsaved record. In that case Registro_Preencher only clears the form.
        /// </summary>
        private Guid? idpromocao = null;

        /// <summary>
        /// One timer shared by save and deactivate. Five seconds after a success it swaps the
        /// success banner back to the "editing" banner.
        /// </summary>
        System.Windows.Threading.DispatcherTimer xTimerMensagem;
        public cad_Promocoes()
        {
            // The sub-controls and overlays are created by InitializeComponent, so the
            // subscriptions below must come after it.
            InitializeComponent();

            xTimerMensagem = new DispatcherTimer();
            // All five rule controls share the same two handlers. The handlers tell the sender
            // apart by the xControl argument, not by the event source.
            CtrAtacado.OnPesquisaGenerica += CtrRegra_OnPesquisaGenerica;
            CtrRegraDePor.OnPesquisaGenerica += CtrRegra_OnPesquisaGenerica;
            CtrResumo.OnPesquisaGenerica += CtrRegra_OnPesquisaGenerica;
            CrtLevaXPagueYV2.OnPesquisaGenerica += CtrRegra_OnPesquisaGenerica;
            CrtLevaXPagueY.OnPesquisaGenerica += CtrRegra_OnPesquisaGenerica;

            CtrAtacado.OnEditarItem += CtrRegra_OnEditarItem;
            CtrRegraDePor.OnEditarItem += CtrRegra_OnEditarItem;
            CtrResumo.OnEditarItem += CtrRegra_OnEditarItem;
            CrtLevaXPagueYV2.OnEditarItem += CtrRegra_OnEditarItem;
            CrtLevaXPagueY.OnEditarItem += CtrRegra_OnEditarItem;

            // The two overlays report back to this control when closed. The items editor can also
            // ask for a product search, and that search reuses CtrPesquisaGenerica.
            CtrPesquisaGenerica.OnFechar += CtrPesquisaGenerica_OnFechar;
            PromocoesRegrasItens.OnFechar += PromocoesRegrasItens_OnFechar;
            PromocoesRegrasItens.OnPesquisaGenerica += PromocoesRegrasItens_OnPesquisaGenerica;
            xPromocao = new Classe.code.clPromocao.Promocao_Dados()
            {
                StringConexao = Configuracoes.StringConexao,
                Id_Master = Configuracoes.Id_Master,
                Id_LojaMaster = Configuracoes.Id_Loja
            };

        }

        /// <summary>
        /// The items editor asked for a product search. It is remembered in CtrAtual so
        /// CtrPesquisaGenerica_OnFechar returns the pick to it and not to a rule control.
        /// </summary>
        private void PromocoesRegrasItens_OnPesquisaGenerica(List<Produto_Dados.ProdutoPesq> xProds, cad_PromocoesRegrasItens xControl)
        {
            CtrAtual = xControl;

            CtrPesquisaGenerica.Show(xProds);
            CtrPesquisaGenerica.Visibility = Visibility.Visible;
        }

        /// <summary>
        /// Builds the distinct list of parent rule ids, each converted to Guid, from the requesting
        /// control's ListPromocaoRegra. For example, three rows sharing two ids give a list of two.
        /// The editor receives that list as its data context, and then it opens for the chosen rule
        /// with the control's rule type.
        /// </summary>
        private void CtrRegra_OnEditarItem(Guid? xIdPromocaoRegra, cad_PromocoesRegras xControl)
        {
            var xPromocaoRegrasPai = xControl.ListPromocaoRegra
                                      .Select(tb => Converte.CGuid(tb.prom_idPromocaoRegra))
                                      .Distinct().ToList();

            PromocoesRegrasItens.GridDataContext = xPromocaoRegrasPai;
            PromocoesRegrasItens.Show(xIdPromocaoRegra, xControl.TipoRegra);
            PromocoesRegrasItens.Visibility = Visibility.Visible;
        }

        /// <summary>
        /// Closing the items editor reloads every rule grid, because the edited items may belong to
        /// any of them.
        /// </summary>
        private void PromocoesRegrasItens_OnFechar()
        {
            PromocoesRegrasItens.Visibility = Visibility.Hidden;
            CtrAtacado.Registro_CarregarGrid();
            CtrRegraDePor.Registro_CarregarGrid();
            CtrResumo.Registro_CarregarGrid();
            CrtLevaXPagueYV2.Registro_CarregarGrid();
            CrtLevaXPagueY.Registro_CarregarGrid();
        }

        /// <summary>
        /// Same flow as the items-editor search, but the requester is a rule control.
        /// </summary>
        private void CtrRegra_OnPesquisaGenerica(List<Produto_Dados.ProdutoPesq> xProds, cad_PromocoesRegras xControl)
        {
            CtrAtual = xControl;

            CtrPesquisaGenerica.Show(xProds);
            CtrPesquisaGenerica.Visibility = Visibility.Visible;
        }

        /// <summary>
        /// xIdSelecionado &gt; 0 means a product was picked, and xSource is the list that was given
        /// to Show. FirstOrDefault yields null if no entry has that id, and that null is passed on
        /// unchanged. The items-editor type is tested first, and any other CtrAtual gets nothing.
        /// </summary>
        private void CtrPesquisaGenerica_OnFechar(int xIdSelecionado, object xSource)
        {
            CtrPesquisaGenerica.Visibility = Visibility.Hidden;

            if (xIdSelecionado > 0)
            {
                var xProd = (xSource as List<Produto_Dados.ProdutoPesq>)
                                           .Where(x => x.IdProduto == xIdSelecionado)
                                           .FirstOrDefault();

                if (CtrAtual is cad_PromocoesRegrasItens)
                {
                    (CtrAtual as cad_PromocoesRegrasItens).CtrPesquisaProduto_OnConfirmar(xProd, false);
                }
                else if (CtrAtual is cad_PromocoesRegras)
                {
                    (CtrAtual as cad_PromocoesRegras).CtrPesquisaProduto_OnConfirmar(xProd, false);
                }
            }

        }

        /// <summary>
        ///  Limpa os campos do formulário
        /// </summary>
        private void Registro_Limpar(bool xAfetaTimer)
        {
            // Resets to new-record defaults: all weekdays checked, status fixed at index 0 and
            // disabled, and the rule tabs hidden until a record is loaded. xAfetaTimer false keeps
            // the current banner. Registro_Desativar relies on this, because it sets its success
            // banner before calling Registro_Preencher.
            txtIdPromocao.Text = "";
            txtDescPromocao.Text = string.Empty;
            txtDtInicial.Text = string.Empty;
            txtDtFinal.Text = string.Empty;
            txtHrInicial.Text = string.Empty;
            txtHrFinal.Text = string.Empty;
            txtVlMinimo.Text = string.Empty;
            cmbStatus.SelectedIndex = 0;
            cmbStatus.IsEnabled = false;

            chkControlarHora.IsChecked = false;
            chkControlarValor.IsChecked = false;
            chkSegunda.IsChecked = true;
            chkTerca.IsChecked = true;
            chkQuarta.IsChecked = true;
            chkQuinta.IsChecked = true;
            chkSexta.IsChecked = true;
            chkSabado.IsChecked = true;
            chkDomingo.IsChecked = true;

            CtrRegraDePor.Registro_Limpar(true);
            CtrAtacado.Registro_Limpar(true);
            CrtLevaXPagueYV2.Registro_Limpar(true);
            CrtLevaXPagueY.Registro_Limpar(true);
            CtrResumo.Registro_Limpar(true);

            // Only an explicit "new" resets the banner and stops the pending five-second reset.
            if (xAfetaTimer)
            {
                ImgEdicaoTela.Source = new BitmapImage(new Uri("pack://application:,,,/Images/Mini/editar_32.png"));
                LblEdicaoTela.Text = "Você está editando este registro";
                xTimerMensagem.Stop();
            }
            TbTipoPromocoes.Visibility = Visibility.Hidden;
            txtDescPromocao.Focus();
        }

        /// <summary>
        ///  Desativa o Registro
        /// </summary>
        private void Registro_Desativar()
        {
            // Form values are copied into xPromocao first, so the deactivation acts on the id and
            // fields currently shown.
            Registro_PreenchePropriedades();
            xPromocao.Registro_Desativar();

            if (xPromocao.RetNumero == 1)
            {
                Configuracoes.MostrarMensagem(TituloTela, "O registro não pôde ser deletado. Detalhe: " + xPromocao.RetTexto,
                                                      Mensagem.TpMensagem.Alerta);
            }
            else
            {
                LblEdicaoTela.Text = "O Registro foi atualizado com Sucesso";
                ImgEdicaoTela.Source = new BitmapImage(new Uri("pack://application:,,,/Images/Mini/sucesso_32.png"));
                // Reloads the record so the status combo and the Ativar/Desativar button label
                // reflect the new state. The banner set just above survives because
                // Registro_Preencher clears with xAfetaTimer false.
                Registro_Preencher();

                // After five seconds the tick handler restores the editing banner and stops the
                // timer, so it fires once per success.
                xTimerMensagem.Interval = new TimeSpan(0, 0, 5);
                xTimerMensagem.Tick += (s, e) =>
                {
                    ImgEdicaoTela.Source = new BitmapImage(new Uri("pack://application:,,,/Images/Mini/editar_32.png"));
                    LblEdicaoTela.Text = "Você está editando este registro";
                    xTimerMensagem.Stop();
                };
                xTimerMensagem.Start();
            }
        }


        /// <summary>
        ///  Grava o Formulário
        /// </summary>
        private void Registro_Salvar()
        {
            // Stopping first keeps an earlier success's reset from firing while this save runs or
            // fails validation.
            xTimerMensagem.Stop();
            if (!Registro_VerificarObrigatorios())
                return;

            Registro_PreenchePropriedades();
            xPromocao.Registro_Salvar();

            if (xPromocao.RetNumero == 1)
            {
                Configuracoes.MostrarMensagem(TituloTela, "O registro não pôde ser gravado. Detalhe: " + xPromocao.RetTexto,
                                                      Mensagem.TpMensagem.Alerta);
            }
            else
            {
                // Going through the property hands a freshly created id to the five sub-controls
                // before the form and grids are reloaded from the stored record.
                IdPromocao = xPromocao.IdPromocao;
                Registro_Preencher();

                LblEdicaoTela.Text = "O Registro foi atualizado com Sucesso";
                ImgEdicaoTela.Source = new BitmapImage(new Uri("pack://application:,,,/Images/Mini/sucesso_32.png"));

                xTimerMensagem.Interval = new TimeSpan(0, 0, 5);
                xTimerMensagem.Tick += (s, e) =>
                {
                    ImgEdicaoTela.Source = new BitmapImage(new Uri("pack://application:,,,/Images/Mini/editar_32.png"));
                    LblEdicaoTela.Text = "Você está editando este registro";
                    xTimerMensagem.Stop();
                };
                xTimerMensagem.Start();
            }
        }

        /// <summary>
        ///  Verifica os campos Obrigatórios
        /// </summary>
        private bool Registro_VerificarObrigatorios()
        {

            // The checks run in order: the first blank field gets the focus and the message, and
            // the method returns false. Only description, start date and end date are required.
            // Times and minimum value are not checked here.
            if (string.IsNullOrWhiteSpace(txtDescPromocao.Text))
            {
                txtDescPromocao.Focus();
                Configuracoes.MostrarMensagem(TituloTela, "Informe a Descrição da Promoção",
                                                     Mensagem.TpMensagem.Alerta);
                return false;
            }
            else if (string.IsNullOrWhiteSpace(txtDtInicial.Text))
            {
                txtDtInicial.Focus();
                Configuracoes.MostrarMensagem(TituloTela, "Informe a data inicial da Promoção",
                                                     Mensagem.TpMensagem.Alerta);
                return false;
            }
            else if (string.IsNullOrWhiteSpace(txtDtFinal.Text))
            {
                txtDtFinal.Focus();
                Configuracoes.MostrarMensagem(TituloTela, "Informe a data final da Promoção",
                                                     Mensagem.TpMensagem.Alerta);
                return false;
            }

            return true;
        }

        /// <summary>
        ///  Preenche o Formulário
        /// </summary>
        private void Registro_Preencher()
        {
            // Clears without touching the banner, then returns with a blank form when there is no
            // id.
            Registro_Limpar(false);
            if (!IdPromocao.HasValue)
                return;
            xPromocao.IdPromocao = IdPromocao;
            xPromocao.Registro_LocalizarID();

            if (xPromocao.RetNumero == 1)
            {
                Configuracoes.MostrarMensagem(TituloTela, "O registro não pôde ser pesquisado. Detalhe: " + xPromocao.RetTexto,
                                                      Mensagem.TpMensagem.Alerta);
            }
            else
            {
                txtIdPromocao.Text = TorleRix.Util.Converte.CString(xPromocao.IdPromocao);
                txtDescPromocao.Text = xPromocao.DescPromocao;
                // The dates are read through .Value, so a successful lookup is expected to return
                // both of them.
                txtDtInicial.Text = xPromocao.DInicio.Value.ToString("dd/MM/yyyy");
                txtDtFinal.Text = xPromocao.DFinal.Value.ToString("dd/MM/yyyy"); ;
                // Hours are stored as integers shown with the custom format "00:00", whose colon
                // is a literal. For example, 830 becomes "08:30" and 0 becomes "00:00". The
                // reverse conversion is in Registro_PreenchePropriedades.
                txtHrInicial.Text = xPromocao.HInicio.ToString("00:00");
                txtHrFinal.Text = xPromocao.HFinal.ToString("00:00");


                // The minimum value uses as many decimals as the text box allows. For example,
                // with two decimals 12.5 is shown with format "F2".
                if (xPromocao.VMinimo.HasValue)
                    txtVlMinimo.Text = xPromocao.VMinimo.Value.ToString("F" + txtVlMinimo.CasasDecimais);
                else
                    txtVlMinimo.Text = "";

                // The combo index mirrors IndStatus. Status 0 labels the button "Desativar", and
                // any other value labels it "Ativar".
                cmbStatus.SelectedIndex = xPromocao.IndStatus;
                cmbStatus.IsEnabled = true;

                if (xPromocao.IndStatus == 0)
                    txtBtnDesativar.Text = "Desativar";
                else
                    txtBtnDesativar.Text = "Ativar";


                // The checkboxes are derived from the loaded values. Hour control is on when
                // either time is not "00:00". Value control is on when the minimum is present and
                // not zero. Registro_Limpar has just unchecked both, so assigning true raises
                // Checked, which enables the matching text boxes.
                chkControlarHora.IsChecked = (txtHrInicial.Text != "00:00" || txtHrFinal.Text != "00:00");
                chkControlarValor.IsChecked = (!string.IsNullOrEmpty(txtVlMinimo.Text) && Converte.CDecimal(txtVlMinimo.Text, 2) != 0);

                chkSegunda.IsChecked = true;
                chkTerca.IsChecked = true;
                chkQuarta.IsChecked = true;
                chkQuinta.IsChecked = true;
                chkSexta.IsChecked = true;
                chkSabado.IsChecked = true;
                chkDomingo.IsChecked = true;

                // DiasSemana 0 is read as every day. Otherwise each bit sets one box. For example,
                // 62 = 2+4+8+16+32 checks Monday to Friday only.
                if (xPromocao.DiasSemana > 0)
                {
                    chkDomingo.IsChecked = ((xPromocao.DiasSemana & 1) > 0);    //Domingo é 1
                    chkSegunda.IsChecked = ((xPromocao.DiasSemana & 2) > 0);    //Segunda é 2
                    chkTerca.IsChecked = ((xPromocao.DiasSemana & 4) > 0);      //Terça é 4
                    chkQuarta.IsChecked = ((xPromocao.DiasSemana & 8) > 0);     //Quarta é 8
                    chkQuinta.IsChecked = ((xPromocao.DiasSemana & 16) > 0);    //Quinta é 16
                    chkSexta.IsChecked = ((xPromocao.DiasSemana & 32) > 0);     //Sexta é 32
                    chkSabado.IsChecked = ((xPromocao.DiasSemana & 64) > 0);    //Sabado é 64
                }


                // The rule tabs appear, and their grids reload, only after a successful lookup.
                TbTipoPromocoes.Visibility = Visibility.Visible;
                CtrAtacado.Registro_CarregarGrid();
                CtrRegraDePor.Registro_CarregarGrid();
                CtrResumo.Registro_CarregarGrid();
                CrtLevaXPagueYV2.Registro_CarregarGrid();
                CrtLevaXPagueY.Registro_CarregarGrid();
            }
        }

        /// <summary>
        /// Reverse of Registro_Preencher: it copies the form into xPromocao before a save or
        /// deactivation.
        /// </summary>
        private void Registro_PreenchePropriedades()
        {
            xPromocao.IdPromocao = Converte.CGuid(txtIdPromocao.Text);
            xPromocao.DescPromocao = txtDescPromocao.Text;
            xPromocao.DInicio = Converte.CDate(txtDtInicial.Text,false);
            xPromocao.DFinal = Converte.CDate(txtDtFinal.Text,false);
            // Non-digits are stripped from the time text before the integer conversion, so "08:30"
            // is stored as 830.
            xPromocao.HInicio = Converte.CInt( Converte.CStringNumeros(txtHrInicial.Text));
            xPromocao.HFinal = Converte.CInt(Converte.CStringNumeros(txtHrFinal.Text));
            xPromocao.VMinimo = Converte.CDecimalNullable(txtVlMinimo.Text, 2);
            // Weekday bits are summed. All seven checked gives 127. None checked gives 0, which a
            // later reload shows as all seven checked.
            xPromocao.DiasSemana = (chkDomingo.IsChecked ?? false ? 1 : 0) +
                                   (chkSegunda.IsChecked ?? false ? 2 : 0) +
                                   (chkTerca.IsChecked ?? false ? 4 : 0) +
                                   (chkQuarta.IsChecked ?? false ? 8 : 0) +
                                   (chkQuinta.IsChecked ?? false ? 16 : 0) +
                                   (chkSexta.IsChecked ?? false ? 32 : 0) +
                                   (chkSabado.IsChecked ?? false ? 64 : 0);

            // The status is the combo's index, matching how Registro_Preencher sets it from
            // IndStatus.
            xPromocao.IndStatus = cmbStatus.SelectedIndex;
        }

        /// <summary>
        /// Sets IsTabStop on every Control found inside GrdModal.
        /// </summary>
        public void Registro_ControlaTabStop(bool xIsTabStop)
        {
            var lstControles = Configuracoes.GetControles<Control>(GrdModal);

            foreach (Control item in lstControles)
            {
                item.IsTabStop = xIsTabStop;
            }
        }
        /// <summary>
        ///  Quando a Tela é Aberta, vamos ter que passar todo o grid que havia aberto anteriormente para ser possível
        ///  efetuar a paginação dentro da tela de Edição
        /// </summary>
        public void Show(DataTable xGrid, string xNomeColunaId)
        {
            // The caller is expected to set IdPromocao before calling Show, because
            // Registro_Preencher reads it to load the form.
            Registro_ControlaTabStop(true);
            this.Focus();
            Registro_Preencher();

            CtrRegraDePor.Show();
            CtrAtacado.Show();
            CtrResumo.Show();
            CrtLevaXPagueYV2.Show();
            CrtLevaXPagueY.Show();

            // Kept for Registro_Paginacao, which moves through this table's rows.
            GridConsulta = xGrid;

            // Focus is deferred: a worker thread sleeps 100 ms and then queues the call on this
            // control's Dispatcher, because WPF elements may only be touched from their own
            // thread.
            new System.Threading.Thread(() =>
            {
                System.Threading.Thread.Sleep(100);
                this.Dispatcher.BeginInvoke(new Action(() =>
                {
                    txtDescPromocao.Focus();
                }));
            }).Start();
        }

        /// <summary>
        ///  Instancia o evento, se ele for diferente de NULL é porque alguém está ouvindo o evento (quem chamou a 
        ///  tela, no caso o MenuPrincipal)
        /// </summary>
        private void FecharTela()
        {
            OnFechou?.Invoke();
        }

        /// <summary>
        ///  Como a tela está como "Modal", precisamos que o botão sair e o Esc faça a mesma coisa, o método 
        ///  fará isso.
        /// </summary>
        public void ManipulaTeclaForm(System.Windows.Input.KeyEventArgs e)
        {
            // With no Tag this control handles the keys itself: Enter moves focus to the next
            // element as Tab would, and Escape closes. When Tag holds an IKeyDown, every key is
            // forwarded to it instead, and nothing here reacts.
            if (this.Tag == null)
            {
                if (e.Key == Key.Return)
                {
                    TraversalRequest tRequest = new TraversalRequest(FocusNavigationDirection.Next);
                    UIElement keyboardFocus = Keyboard.FocusedElement as UIElement;
                    if (keyboardFocus != null)
                    {
                        keyboardFocus.MoveFocus(tRequest);
                    }
                    e.Handled = true;
                }
                else if (e.Key == Key.Escape)
                {
                    FecharTela();
                    e.Handled = true;
                }

            }
            else if (this.Tag is IKeyDown)
            {
                (this.Tag as IKeyDown).ManipulaTeclaForm(e);
            }
        }



        private void BtnSair_Click(object sender, RoutedEventArgs e)
        {
            FecharTela();
        }

        private void BtnNovo_Click(object sender, RoutedEventArgs e)
        {
            Registro_Limpar(true);
        }

        private void BtnSalvar_Click(object sender, RoutedEventArgs e)
        {
            Registro_Salvar();
        }

        private void BtnDeletar_Click(object sender, RoutedEventArgs e)
        {
            Registro_Desativar();
        }

        /// <summary>
        ///  Executa a paginação dentro da tela de Edição com base no Grid Pesquisado na Consulta
        /// </summary>
        private void Registro_Paginacao(Code.Configuracoes.DirecaoRegistroGrid xDirecao)
        {

            // The helper takes the query grid, the direction and the current id, and returns the
            // id to show next. A null result leaves the current record on screen.
            Guid? xNovoID = Code.Configuracoes.ManipulaRegistroGrid(GridConsulta, xDirecao, "", IdPromocao);

            if (xNovoID != null)
            {
                // Going through the property keeps the sub-controls on the same promotion as the
                // reloaded form.
                IdPromocao = xNovoID;
                Registro_Preencher();
            }
        }

        public void Registro_Display()
        {
            if (clDispositivos.Display.ModeloDisplay == Dispositivos.Display.clDisplay.TpModeloDisplay.Promocoes)
            {
            }
        }

        private void chkControlarHora_Checked(object sender, RoutedEventArgs e)
        {
            txtHrInicial.IsEnabled = true;
            txtHrFinal.IsEnabled = true;
        }

        private void chkControlarHora_Unchecked(object sender, RoutedEventArgs e)
        {
            // "00:00" in both boxes is what Registro_Preencher reads as no hour control, so this
            // state survives a save and reload.
            txtHrInicial.Text = "00:00";
            txtHrFinal.Text = "00:00";
            txtHrInicial.IsEnabled = false;
            txtHrFinal.IsEnabled = false;
        }

        private void chkControlarValor_Checked(object sender, RoutedEventArgs e)
        {
            txtVlMinimo.IsEnabled = true;
        }

        private void chkControlarValor_Unchecked(object sender, RoutedEventArgs e)
        {

            // This text is a zero value, so after a save and reload Registro_Preencher leaves
            // value control unchecked.
            txtVlMinimo.Text = "0,00";
            txtVlMinimo.IsEnabled = false;
        }

        /// <summary>
        /// The four navigation buttons differ only in the direction passed to Registro_Paginacao.
        /// </summary>
        private void BtnPrimeiro_Click(object sender, RoutedEventArgs e)
        {
            Registro_Paginacao(Configuracoes.DirecaoRegistroGrid.Primeiro);
        }

        private void BtnVoltar_Click(object sender, RoutedEventArgs e)
        {
            Registro_Paginacao(Configuracoes.DirecaoRegistroGrid.Voltar);
        }

        private void BtnAvancar_Click(object sender, RoutedEventArgs e)
        {
            Registro_Paginacao(Configuracoes.DirecaoRegistroGrid.Avancar);
        }

        private void BtnUltimo_Click(object sender, RoutedEventArgs e)
        {
            Registro_Paginacao(Configuracoes.DirecaoRegistroGrid.Ultimo);
        }

        private void TbTipoPromocoes_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Only the summary tab is refreshed on selection, and it is matched by the TabItem
            // name "TabResumo". The cast expects every item of TbTipoPromocoes to be a TabItem.
            if (TbTipoPromocoes.SelectedItem != null && ((TabItem)(TbTipoPromocoes.SelectedItem)).Name == "TabResumo")
            {
                CtrResumo.Registro_CarregarGrid();
            }

        }
    }
}
