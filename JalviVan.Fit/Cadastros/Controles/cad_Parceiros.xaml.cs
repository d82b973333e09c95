/*
 * Provides the screen for editing a partner registration record and the user logins attached to
 * it. Registro_Preencher loads the record with id IdCadastro into the single Cadastro_Dados
 * instance xParc and copies its fields to the form. Registro_PreenchePropriedades copies the form
 * back into xParc before a save or delete. After each data call, RetNumero 1 means failure and
 * RetTexto holds the detail. While a child control is open, it is stored in Tag so that
 * ManipulaTeclaForm forwards keys to it instead of handling them here. Show must fill the
 * drop-downs before loading the record, so the loaded values can match their items.
 */
using System;
using System.Data;
using System.Windows;
using System.Windows.Input;
using System.Windows.Media.Imaging;
using System.Windows.Threading;
using static JalviVan.Fit.Classe.code.clCadastro;
using JalviVan.Fit.Code;
using JalviVan.Fit.Style;
using TorleRix.Util;

namespace JalviVan.Fit.Cadastros.Controles
{
    /// <summary>
    /// Interação lógica para cad_Parceiros.xam
    /// </summary>
    public partial class cad_Parceiros : System.Windows.Controls.UserControl, IKeyDown
    {
        /// <summary>
        /// Raised by FecharTela after a successful delete, the Sair button or Escape; the owner
        /// decides what closing means.
        /// </summary>
        public delegate void Fechar();
        public event Fechar OnFechou;
        /// <summary>
        /// Holds the text txtDocumento or txtCep had when it last got focus. Both fields share this
        /// one variable, and Enter compares against it to decide whether to run a lookup.
        /// </summary>
        private string xAuxFocus = "";
        private string TituloTela = "Parceiros";
        /// <summary>
        /// Reused for every load, save and delete, so its RetNumero and RetTexto always describe
        /// the latest call.
        /// </summary>
        private Cadastro_Dados xParc;
        /// <summary>
        /// Drives the five-second success banner after a save. It is stopped at the start of each
        /// save and when Registro_Limpar is called with true.
        /// </summary>
        private System.Windows.Threading.DispatcherTimer xTimerMensagem;
        /// <summary>
        /// Assigned from outside this class; BtnNovo_Click shows it and puts it in Tag.
        /// </summary>
        public cad_ParceirosPreCadastro xPreCadastro;
        /// <summary>
        /// Rows from the search screen that the paging buttons walk through, matched on the column
        /// named by NomeColunaId.
        /// </summary>
        public DataTable GridConsulta;
        private const string NomeColunaId = "cad_idCadastro";
        /// <summary>
        /// A value of 0 means no stored record; Registro_Preencher then leaves the form blank.
        /// </summary>
        private int idcadastro = 0;
        public int IdCadastro
        {
            get { return idcadastro; }
            set { idcadastro = value; }
        }

        public cad_Parceiros()
        {
            InitializeComponent();
            // Lets the login child hand control back, which restores tab stops and refreshes the
            // login grid.
            CadastroLogins.OnFechou += CadastroLogins_OnFechou;
            xTimerMensagem = new DispatcherTimer();
            // Each data object here gets the same connection string, master id and store id before
            // use.
            xParc = new Cadastro_Dados();
            xParc.StringConexao = Configuracoes.StringConexao;
            xParc.Id_Master = Configuracoes.Id_Master;
            xParc.Id_LojaMaster = Configuracoes.Id_Loja;
            var cadPermissoes = new Cadastro_LoginPermissoes();
            cadPermissoes.StringConexao = Configuracoes.StringConexao;
            cadPermissoes.Id_LojaMaster = Configuracoes.Id_Loja;
            cadPermissoes.Id_Master = Configuracoes.Id_Master;
            // Checked once at construction: the Users tab is visible only when the permission for
            // Tela_Usuarios converts to 1, and any other value collapses it.
            TabUsuarios.Visibility = (Converte.CInt(cadPermissoes.Registro_Permissao((int)Cadastro_LoginPermissoes.Telas.Tela_Usuarios)) == 1) ? Visibility.Visible : Visibility.Collapsed;
        }

        /// <summary>
        /// Resets every field, sets the id box to "0" and hides the add-user button, so a login
        /// cannot be added before the record exists. It then reloads the login grid using
        /// IdCadastro, not the cleared id box.
        /// </summary>
        private void Registro_Limpar(bool xAfetaTimer)
        {
            txtIdEmpresa.Text = "0";
            txtDocumento.Text = String.Empty;
            cmbTipoParceiro.Text = String.Empty;
            cmbStatus.Text = String.Empty;
            cmbIndIE.Text = String.Empty;
            txtIE.Text = String.Empty;
            cmbRegime.Text = String.Empty;
            txtDtNasc.Text = String.Empty;
            txtNome.Text = String.Empty;
            txtFone.Text = String.Empty;
            txtEmail.Text = String.Empty;
            txtCep.Text = String.Empty;
            txtEndereco.Text = String.Empty;
            txtNumero.Text = String.Empty;
            txtComplemento.Text = String.Empty;
            txtReferencia.Text = String.Empty;
            txtBairro.Text = String.Empty;
            txtMunicipio.Text = String.Empty;
            txtCodMun.Text = String.Empty;
            cmbUf.Text = String.Empty;
            txtInfAdic.Text = String.Empty;
            txtLimiteTotal.Text = String.Empty;
            txtLimiteRestante.Text = String.Empty;
            BtnAdicionarUsuario.Visibility = Visibility.Hidden;
            Registro_LocalizarGrid();
            // Registro_Preencher passes false, so a success banner set just before the reload by
            // Registro_Salvar survives the clear.
            if (xAfetaTimer)
            {
                ImgEdicaoTela.Source = new BitmapImage(new Uri("pack://application:,,,/Images/Mini/editar_32.png"));
                LblEdicaoTela.Text = "Você está editando este registro";
                xTimerMensagem.Stop();
            }
            txtDocumento.Focus();
        }

        private void Registro_Deletar()
        {
            // Copies the form first, so the delete targets the id shown in txtIdEmpresa. Only a
            // successful delete closes the screen.
            Registro_PreenchePropriedades();
            xParc.Registro_Deletar();
            if (xParc.RetNumero == 1)
            {
                Configuracoes.MostrarMensagem(TituloTela, "O registro não pôde ser deletado. Detalhe: " + xParc.RetTexto, Mensagem.TpMensagem.Alerta);
            }
            else
                FecharTela();
        }

        private void Registro_Salvar()
        {
            // Stopping first keeps an earlier banner timer from firing in the middle of this save.
            xTimerMensagem.Stop();
            // Nothing is written unless type, status and name are filled.
            if (!Registro_VerificarCamposObrigatorios()) return;
            Registro_PreenchePropriedades();
            xParc.Registro_Salvar();
            if (xParc.RetNumero == 1)
            {
                Configuracoes.MostrarMensagem(TituloTela, "O registro não pôde ser gravado. Detalhe: " + xParc.RetTexto, Mensagem.TpMensagem.Alerta);
            }
            else
            {
                // Takes the id from xParc after the save, then reloads from the database. The form
                // then shows the stored values and the add-user button.
                IdCadastro = xParc.IdCadastro;
                Registro_Preencher();
                LblEdicaoTela.Text = "O Registro foi atualizado com Sucesso";
                ImgEdicaoTela.Source = new BitmapImage(new Uri("pack://application:,,,/Images/Mini/sucesso_32.png"));
                // The success icon and text stay for 5 seconds; the Tick handler then restores the
                // editing banner and stops the timer.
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
        /// Checks the three required fields in the order type, status, name. The first blank one
        /// gets focus and a warning, and the method returns false at once.
        /// </summary>
        private bool Registro_VerificarCamposObrigatorios()
        {
            if (String.IsNullOrWhiteSpace(cmbTipoParceiro.Text))
            {
                cmbTipoParceiro.Focus();
                Configuracoes.MostrarMensagem(TituloTela, "Informe o Tipo do Parceiro.", Mensagem.TpMensagem.Alerta);
                return false;
            }

            if (String.IsNullOrWhiteSpace(cmbStatus.Text))
            {
                cmbStatus.Focus();
                Configuracoes.MostrarMensagem(TituloTela, "Informe o Status do Parceiro.", Mensagem.TpMensagem.Alerta);
                return false;
            }

            if (String.IsNullOrWhiteSpace(txtNome.Text))
            {
                txtNome.Focus();
                Configuracoes.MostrarMensagem(TituloTela, "Informe o Nome do Parceiro.", Mensagem.TpMensagem.Alerta);
                return false;
            }

            return true;
        }

        private void Registro_Preencher()
        {
            // Always starts from a blank form. With IdCadastro 0 it stops there, leaving a new,
            // empty record.
            Registro_Limpar(false);
            if (IdCadastro == 0) return;
            xParc.IdCadastro = IdCadastro;
            xParc.Registro_LocalizarID();
            if (xParc.RetNumero == 1)
            {
                Configuracoes.MostrarMensagem(TituloTela, "O registro não pôde ser pesquisado. Detalhe: " + xParc.RetTexto, Mensagem.TpMensagem.Alerta);
            }
            else
            {
                // Refills the regime list before its Text is set below, so the stored description
                // can be found.
                PreencheDrop.RegimeTributario(cmbRegime);
                txtIdEmpresa.Text = Converte.CString(xParc.IdCadastro);
                txtDocumento.Text = xParc.Doc;
                // Converts the stored integers to the enum values the combo items are keyed on.
                cmbTipoParceiro.SelectedValue = Converte.CEnum<Cadastro_Dados.tpCadastro>(xParc.TpCadastro);
                cmbStatus.SelectedValue = Converte.CEnum<Cadastro_Dados.tpStatus>(xParc.IndStatus);
                cmbIndIE.SelectedValue = xParc.IndIEDest;
                // Called by hand to clear txtIE and enable it only when the indicator is 1. txtIE
                // must be filled after this call, or the loaded value would be wiped.
                cmbIndIE_SelectionChanged(null, null);
                txtIE.Text = xParc.Ie;
                // Formats the date as day/month/year, e.g. 5 March 1990 becomes "05/03/1990"; a
                // null date leaves the box empty.
                txtDtNasc.Text = (xParc.DtNascimento == null ? "" : xParc.DtNascimento.Value.ToString("dd/MM/yyyy"));
                txtNome.Text = xParc.XNome;
                cmbRegime.Text = xParc.DescRegime;
                txtFone.Text = xParc.Tel;
                txtEmail.Text = xParc.Email;
                txtCep.Text = xParc.Cep;
                txtEndereco.Text = xParc.XLgr;
                txtNumero.Text = xParc.Nro;
                txtComplemento.Text = xParc.XCpl;
                txtReferencia.Text = xParc.Referencia;
                txtBairro.Text = xParc.XBairro;
                txtMunicipio.Text = xParc.XMun;
                txtCodMun.Text = Converte.CString(xParc.CMun);
                cmbUf.Text = xParc.Uf;
                txtInfAdic.Text = xParc.InfAdic;
                // "F2" gives two decimals in the current culture, e.g. 1500 becomes "1500,00"
                // under pt-BR; null gives an empty box.
                txtLimiteTotal.Text = (xParc.LimiteCredito == null ? "" : xParc.LimiteCredito.Value.ToString("F2"));
                // The balance is only displayed; Registro_PreenchePropriedades never writes it
                // back.
                txtLimiteRestante.Text = (xParc.SaldoAtual == null ? "" : xParc.SaldoAtual.Value.ToString("F2"));
                BtnAdicionarUsuario.Visibility = Visibility.Visible;
                // The default customer record, Configuracoes.Id_Cliente_Padrao, cannot be deleted
                // from this screen.
                BtnDeletar.Visibility = (xParc.IdCadastro == Configuracoes.Id_Cliente_Padrao) ? Visibility.Collapsed : Visibility.Visible;
                Registro_LocalizarGrid();
            }


        }

        /// <summary>
        /// Copies the form into xParc. The document is reduced to letters and digits, and IE, phone
        /// and CEP to digits, so input masks are not stored. Date and credit limit become null when
        /// they cannot be converted.
        /// </summary>
        private void Registro_PreenchePropriedades()
        {
            xParc.IdCadastro = Converte.CInt(txtIdEmpresa.Text);
            xParc.Doc = Converte.ToAlphaNumericString(txtDocumento.Text);
            xParc.TpCadastro = Converte.CInt(cmbTipoParceiro.SelectedValue);
            xParc.IndStatus = Converte.CInt(cmbStatus.SelectedValue);
            xParc.IndIEDest = Converte.CInt(cmbIndIE.SelectedValue);
            xParc.Ie = Converte.CStringNumeros(txtIE.Text);
            xParc.DtNascimento = Converte.ToDateNullable(txtDtNasc.Text);
            xParc.XNome = txtNome.Text;
            xParc.DescRegime = cmbRegime.Text;
            xParc.Tel = Converte.CStringNumeros(txtFone.Text);
            xParc.Email = txtEmail.Text;
            xParc.Cep = Converte.CStringNumeros(txtCep.Text);
            xParc.XLgr = txtEndereco.Text;
            xParc.Nro = txtNumero.Text;
            xParc.XCpl = txtComplemento.Text;
            xParc.Referencia = txtReferencia.Text;
            xParc.XBairro = txtBairro.Text;
            xParc.XMun = txtMunicipio.Text;
            xParc.CMun = Converte.CInt(txtCodMun.Text);
            xParc.Uf = cmbUf.Text;
            xParc.InfAdic = txtInfAdic.Text;
            // The credit limit is parsed with 2 decimals; the current balance is never written.
            xParc.LimiteCredito = Converte.ToDecimalNullable(txtLimiteTotal.Text, 2);
        }

        /// <summary>
        /// Fills the address, district, city, city code and state from the CEP. On success focus
        /// moves to the number, which the lookup does not fill.
        /// </summary>
        private void Registro_BuscarCep()
        {
            string erro;
            if (!Configuracoes.LocalizarCep(txtCep, txtEndereco, txtBairro, txtMunicipio, txtCodMun, cmbUf, null, null, null, out erro))
            {
                Configuracoes.MostrarMensagem(TituloTela, erro, Mensagem.TpMensagem.Erro);
            }
            else
            {
                txtNumero.Focus();
            }
        }

        private void Registro_BuscarCnpj()
        {
            try
            {
                // Only a document of 14 letters or digits after stripping is sent to SEFAZ; a
                // masked 11-digit CPF, for example, gets the warning and the method returns. A
                // blank document skips this check.
                if (!String.IsNullOrWhiteSpace(txtDocumento.Text) && Converte.ToAlphaNumericString(txtDocumento.Text).Length != 14)
                {
                    Configuracoes.MostrarMensagem(TituloTela, "Tipo de Documento não Permite Consulta na SEFAZ - " + cmbUf.Text, Mensagem.TpMensagem.Alerta);
                    return;
                }

                var retorno = Configuracoes.ConsultarDadosCnpjSefaz(txtDocumento.Text, cmbUf.Text);
                if (retorno.RetNumero == 0)
                {
                    if (!String.IsNullOrWhiteSpace(retorno.IE))
                    {
                        // A returned IE means the partner is a taxpayer, so the indicator is set
                        // to 1. The handler is run by hand to enable txtIE before it is filled on
                        // the next line.
                        cmbIndIE.SelectedValue = 1;
                        cmbIndIE_SelectionChanged(null, null);
                    }
                    txtIE.Text = retorno.IE;
                    txtNome.Text = retorno.Nome;
                    txtEndereco.Text = retorno.Lgr;
                    txtNumero.Text = retorno.Nro;
                    txtComplemento.Text = retorno.Cpl;
                    txtBairro.Text = retorno.Bairro;
                    txtCodMun.Text = retorno.cMun.ToString();
                    txtMunicipio.Text = retorno.Mun;
                    txtCep.Text = retorno.Cep;
                    txtInfAdic.Text = retorno.InfAdic;
                }
                else
                {
                    Configuracoes.MostrarMensagem(TituloTela, retorno.RetTexto, Mensagem.TpMensagem.Alerta);
                }
            }
            catch
            {
            }
            finally
            {
                // Runs on success, on a warning, on an early return and after an exception, so the
                // user always ends up on the name field.
                txtNome.Focus();
            }
        }

        /// <summary>
        /// Enables tab stops, fills every drop-down with the first regime as default, then loads
        /// the record and makes the control visible. A background thread waits about 100 ms and
        /// queues the focus on txtDocumento through the Dispatcher, because WPF elements may only
        /// be touched from their owning thread.
        /// </summary>
        public void Show()
        {
            Registro_ControlaTabStop(true);
            this.Focus();
            PreencheDrop.TpCadastro(cmbTipoParceiro);
            PreencheDrop.TpStatus(cmbStatus);
            PreencheDrop.IEDest(cmbIndIE);
            PreencheDrop.UF(cmbUf, true);
            PreencheDrop.RegimeTributario(cmbRegime);
            cmbRegime.SelectedIndex = 0;
            Registro_Preencher();
            this.Visibility = Visibility.Visible;
            new System.Threading.Thread(new System.Threading.ThreadStart(() =>
            {
                System.Threading.Thread.Sleep(100);
                this.Dispatcher.BeginInvoke(new Action(() =>
                {
                    txtDocumento.Focus();
                }), null);
            })).Start();
        }

        private void BtnSair_Click(object sender, RoutedEventArgs e)
        {
            FecharTela();
        }

        private void FecharTela()
        {
            OnFechou?.Invoke();
        }

        //LOGINS
        private void Registro_LocalizarGrid()
        {
            // Lists the logins whose cad_idCadastro equals IdCadastro. Because IdCadastro is an
            // int, only digits enter the filter text.
            try
            {
                var login = new Cadastro_Login();
                login.StringConexao = Configuracoes.StringConexao;
                login.Id_Master = Configuracoes.Id_Master;
                login.Id_LojaMaster = Configuracoes.Id_Loja;
                DataTable table = login.Registro_Consulta($" AND cad_idCadastro = {IdCadastro}", "", 0, " * ");
                // Hides the loading indicator before the grid or placeholder is shown.
                Configuracoes.OcultarCarregando();
                // The grid is shown only when the query succeeded and returned at least one row.
                // Otherwise the placeholder is shown and the old rows are dropped.
                if (login.RetNumero != 1 && table != null && table.Rows.Count != 0)
                {
                    VisibilidadeGrid(true);
                    GrdLogins.DataContext = table;
                }
                else
                {
                    VisibilidadeGrid(false);
                    GrdLogins.DataContext = null;
                }
            }
            catch
            {
                // Any exception also falls back to the placeholder.
                VisibilidadeGrid(false);
            }
        }

        /// <summary>
        /// Keeps GrdLogins and the BrdGrid placeholder mutually exclusive: exactly one of them is
        /// visible.
        /// </summary>
        private void VisibilidadeGrid(bool xVisivel)
        {
            if (xVisivel)
            {
                GrdLogins.Visibility = Visibility.Visible;
                BrdGrid.Visibility = Visibility.Hidden;
            }
            else
            {
                GrdLogins.Visibility = Visibility.Hidden;
                BrdGrid.Visibility = Visibility.Visible;
            }
        }

        /// <summary>
        /// Takes tab stops away from this form, so Tab stays inside the child, and routes keys to
        /// the child through Tag. It passes the partner id and login id; BtnAdicionarUsuario passes
        /// 0.
        /// </summary>
        private void Registro_AbrirLogin(int xIdLogin)
        {
            Registro_ControlaTabStop(false);
            this.Tag = CadastroLogins;
            CadastroLogins.Show(xParc.IdCadastro, xIdLogin);
            CadastroLogins.Visibility = Visibility.Visible;
        }

        /// <summary>
        /// Reverses Registro_AbrirLogin and reloads the grid, because the child may have added,
        /// changed or removed logins.
        /// </summary>
        private void CadastroLogins_OnFechou()
        {
            Registro_ControlaTabStop(true);
            Registro_LocalizarGrid();
            this.Tag = null;
            CadastroLogins.Visibility = Visibility.Hidden;
        }

        public void Registro_ControlaTabStop(bool xIsTabStop)
        {
            // Sets IsTabStop on every Control that GetControles returns under GrdModal.
            var lista = Configuracoes.GetControles<System.Windows.Controls.Control>(GrdModal);
            foreach (var control in lista)
            {
                control.IsTabStop = xIsTabStop;
            }
        }

        private void BtnNovo_Click(object sender, RoutedEventArgs e)
        {
            // Uses the same pattern as opening a login: tab stops off, and keys routed to the
            // pre-registration control through Tag.
            Registro_ControlaTabStop(false);
            this.Tag = xPreCadastro;
            xPreCadastro.Show();
        }

        private void Registro_Paginacao(Configuracoes.DirecaoRegistroGrid xDirecao)
        {
            // ManipulaRegistroGrid picks the neighbouring id in GridConsulta from the current
            // IdCadastro and the direction. A result of 0 or less leaves the current record
            // loaded.
            var id = Configuracoes.ManipulaRegistroGrid(GridConsulta, xDirecao, NomeColunaId, IdCadastro);
            if (id > 0)
            {
                IdCadastro = id;
                Registro_Preencher();
            }
        }

        /// <summary>
        /// With no child in Tag this form handles Enter and Escape itself; otherwise the key goes
        /// to the child when it implements IKeyDown. Enter moves focus to the next control. In the
        /// document or CEP box, though, edited text triggers the lookup instead, and the lookup
        /// sets focus itself.
        /// </summary>
        public void ManipulaTeclaForm(KeyEventArgs e)
        {
            if (this.Tag == null)
            {
                if (e.Key == Key.Return)
                {
                    if (Keyboard.FocusedElement is UIElement FocusedElement)
                    {
                        if (FocusedElement is System.Windows.Controls.TextBox)
                        {
                            TraversalRequest traversalRequest = new TraversalRequest(FocusNavigationDirection.Next);
                            switch ((FocusedElement as System.Windows.Controls.TextBox).Name)
                            {
                                case "txtDocumento":
                                    // If the text matches what it was when focused, Enter just
                                    // moves on; any edit runs the SEFAZ lookup.
                                    if (!xAuxFocus.Equals(txtDocumento.Text))
                                        Registro_BuscarCnpj();
                                    else
                                        FocusedElement.MoveFocus(traversalRequest);
                                    break;
                                case "txtCep":
                                    // An unchanged CEP moves on; an edited one triggers the
                                    // address lookup.
                                    if (!xAuxFocus.Equals(txtCep.Text))
                                        Registro_BuscarCep();
                                    else
                                        FocusedElement.MoveFocus(traversalRequest);
                                    break;
                                default:
                                    FocusedElement.MoveFocus(traversalRequest);
                                    break;
                            }
                        }
                        else
                        {
                            TraversalRequest traversalRequest = new TraversalRequest(FocusNavigationDirection.Next);
                            FocusedElement.MoveFocus(traversalRequest);
                        }
                    }
                    // Marked handled even when no element had focus, so Enter never reaches the
                    // default button behaviour.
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

        private void BtnSalvar_Click(object sender, RoutedEventArgs e)
        {
            Registro_Salvar();
        }

        private void BtnDeletar_Click(object sender, RoutedEventArgs e)
        {
            Registro_Deletar();
        }

        private void btnBucarCep_Click(object sender, RoutedEventArgs e)
        {
            Registro_BuscarCep();
        }

        private void BtnEditar_Click(object sender, RoutedEventArgs e)
        {
            // Reads the login id from the clicked row with RetornaTextoCelula and index 2, the
            // same index BtnExcluir_Click uses.
            Registro_AbrirLogin(Converte.CInt(Configuracoes.RetornaTextoCelula(2, e)));
        }

        private void BtnExcluir_Click(object sender, RoutedEventArgs e)
        {
            // Any answer other than "Sim" cancels the delete.
            if (Configuracoes.MostrarMensagem(TituloTela, "Deseja realmente excluir este registro?", Mensagem.TpMensagem.Pergunta) != "Sim") return;
            var login = new Cadastro_Login();
            login.StringConexao = Configuracoes.StringConexao;
            login.Id_Master = Configuracoes.Id_Master;
            login.Id_LojaMaster = Configuracoes.Id_Loja;
            login.IdLogin = Converte.CInt(Configuracoes.RetornaTextoCelula(2, e));
            // On failure the grid is left as it was; on success it is reloaded to drop the deleted
            // login.
            login.Registro_Deletar();
            if (login.RetNumero == 1)
            {
                Configuracoes.MostrarMensagem(TituloTela, "O registro não pôde ser deletado. Detalhe: " + login.RetTexto, Mensagem.TpMensagem.Alerta);
            }
            else
                Registro_LocalizarGrid();

        }

        private void BtnAdicionarUsuario_Click(object sender, RoutedEventArgs e)
        {
            Registro_AbrirLogin(0);
        }

        private void btnBucarCnpj_Click(object sender, RoutedEventArgs e)
        {
            Registro_BuscarCnpj();
        }

        /// <summary>
        /// Also called directly with null arguments, so it uses neither parameter. It always clears
        /// the IE and enables the box only when the indicator value is 1.
        /// </summary>
        private void cmbIndIE_SelectionChanged(object sender, System.Windows.Controls.SelectionChangedEventArgs e)
        {
            txtIE.Text = "";
            txtIE.IsEnabled = Converte.CInt(cmbIndIE.SelectedValue) == 1;
        }

        private void txtDocumento_GotFocus(object sender, RoutedEventArgs e)
        {
            // Records the text on focus so ManipulaTeclaForm can tell whether the document
            // changed.
            xAuxFocus = txtDocumento.Text;
        }

        private void txtCep_GotFocus(object sender, RoutedEventArgs e)
        {
            // Same as for the document box; a CEP change is detected against this value.
            xAuxFocus = txtCep.Text;
        }

        /// <summary>
        /// Each paging button only chooses the direction for Registro_Paginacao.
        /// </summary>
        private void BtnUltimo_Click(object sender, RoutedEventArgs e)
        {
            Registro_Paginacao(Configuracoes.DirecaoRegistroGrid.Ultimo);
        }

        private void BtnAvancar_Click(object sender, RoutedEventArgs e)
        {
            Registro_Paginacao(Configuracoes.DirecaoRegistroGrid.Avancar);
        }

        private void BtnVoltar_Click(object sender, RoutedEventArgs e)
        {
            Registro_Paginacao(Configuracoes.DirecaoRegistroGrid.Voltar);
        }

        private void BtnPrimeiro_Click(object sender, RoutedEventArgs e)
        {
            Registro_Paginacao(Configuracoes.DirecaoRegistroGrid.Primeiro);
        }

        public void Registro_Display()
        {
            if (clDispositivos.Display.ModeloDisplay == Dispositivos.Display.clDisplay.TpModeloDisplay.PostoWeb)
            {
            }
        }
    }
}
