/*
 * Edits one store record held in a Loja_Dados object and shows it in a WPF form. Show fills the
 * combo boxes, loads the record for IdLoja and puts focus in the CNPJ box. Saving validates the
 * form, copies the fields into xLoj and asks it to save. It then reloads the record and shows a
 * success banner, which a timer reverts. CEP and CNPJ lookups fill the address boxes. Keys arrive
 * through ManipulaTeclaForm, which the form handles itself while Tag is null and otherwise passes
 * to the open child panel.
 */
using Microsoft.Win32;
using TorleRix.Util;
using static JalviVan.Fit.Classe.code.clConfiguracao;
using JalviVan.Fit.Code;
using JalviVan.Fit.Style;
using System;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media.Imaging;
using System.Windows.Threading;

namespace JalviVan.Fit.Cadastros.Controles
{
    public partial class cad_Loja : UserControl, IKeyDown
    {
        /// <summary>
        /// Signature of the close notification, which carries no data.
        /// </summary>
        public delegate void Fechar();
        /// <summary>
        /// Raised by FecharTela, which the Sair button and the Escape key both reach.
        /// </summary>
        public event Fechar OnFechou;

        /// <summary>
        /// Record to load. Registro_Preencher leaves the form blank when this is 0. A successful
        /// save sets it to the id that xLoj holds afterwards.
        /// </summary>
        public int IdLoja { get => idloja; set => idloja = value; }

        /// <summary>
        /// Holds the text that txtCNPJ or txtCep had when it got focus. Enter compares the box's
        /// current text with it to choose between a lookup and moving on. The two boxes share this
        /// field, so it holds the value of whichever box got focus last.
        /// </summary>
        string xAuxFocus = "";
        private string TituloTela = "Empresa";

        /// <summary>
        /// Reused for every load and save. Its RetNumero and RetTexto describe the last call, and
        /// RetNumero 1 means the call failed.
        /// </summary>
        Loja_Dados xLoj;
        private int idloja = 0;
        /// <summary>
        /// A single timer that every successful save sets to 5 seconds, so the success banner falls
        /// back to the editing text.
        /// </summary>
        private DispatcherTimer xTimerMensagem;
        public cad_Loja()
        {
            InitializeComponent();
            // Connection data and master ids are copied from the global configuration once, so
            // every later call on xLoj uses them.
            xTimerMensagem = new DispatcherTimer();
            xLoj = new Loja_Dados();
            xLoj.StringConexao = Configuracoes.StringConexao;
            xLoj.Id_Master = Configuracoes.Id_Master;
            xLoj.Id_LojaMaster = Configuracoes.Id_Loja;

            // Both child panels share one close handler, because closing either one must return
            // key handling to this form.
            CadConfiguracoes.OnFechou += CadConfiguracoes_OnFechou;
            CadIntegracoes.OnFechou += CadConfiguracoes_OnFechou;
        }

        private void CadConfiguracoes_OnFechou()
        {
            // Hiding both panels and clearing Tag makes ManipulaTeclaForm handle keys itself
            // again.
            CadConfiguracoes.Visibility = Visibility.Hidden;
            CadIntegracoes.Visibility = Visibility.Hidden;
            Tag = null;
        }

        /// <summary>
        /// When xAfetaTimer is true, the banner is also reset to the editing state and the timer
        /// stopped. Registro_Preencher passes false, so a reload leaves the banner and timer alone.
        /// </summary>
        private void Registro_Limpar(bool xAfetaTimer)
        {
            txtIdEmpresa.Text = "0";
            txtCNPJ.Text = string.Empty;
            txtIE.Text = string.Empty;

            cmbRegimeTributario.Text = string.Empty;
            // 0 stands for no regime; Registro_PreenchePropriedades turns it into null.
            cmbTpRegimeIBSCBS.SelectedValue = 0;

            txtRazaoSocial.Text = string.Empty;
            txtFantasia.Text = string.Empty;
            txtFone.Text = string.Empty;
            txtCep.Text = string.Empty;
            txtEndereco.Text = string.Empty;
            txtNumero.Text = string.Empty;
            txtComplemento.Text = string.Empty;
            txtBairro.Text = string.Empty;
            txtMunicipio.Text = string.Empty;
            txtCodMun.Text = string.Empty;
            cmbUf.Text = string.Empty;
            txtEmail.Text = string.Empty;
            txtSite.Text = string.Empty;

            //Status
            if (xAfetaTimer)
            {
                LblEdicaoTela.Text = "Você está editando este registro";
                ImgEdicaoTela.Source = new BitmapImage(new Uri("pack://application:,,,/Images/Mini/editar_32.png"));
                xTimerMensagem.Stop();
            }

            txtCNPJ.Focus();
        }

        private void Registro_Salvar()
        {
            // Stopping the timer first keeps a countdown from an earlier save from changing the
            // banner while this save runs.
            xTimerMensagem.Stop();

            if (!Registro_VerificarCamposObrigatorios())
                return;

            Registro_PreenchePropriedades();
            xLoj.Registro_Salvar();

            // On failure the user's input stays in the form so it can be corrected and saved
            // again.
            if (xLoj.RetNumero == 1)
            {
                Configuracoes.MostrarMensagem(TituloTela, "O registro não pôde ser gravado. Detalhe: " + xLoj.RetTexto, Mensagem.TpMensagem.Alerta);
            }
            else
            {
                // Takes the id that xLoj holds after saving and reloads from it, so the form shows
                // the record as stored, not as typed.
                IdLoja = xLoj.IdLoja;
                Registro_Preencher();

                //Informa ao usuário que o registro foi inserido.
                LblEdicaoTela.Text = "O Registro foi atualizado com Sucesso";
                ImgEdicaoTela.Source = new BitmapImage(new Uri("pack://application:,,,/Images/Mini/sucesso_32.png"));
                // For example, a save at 10:00:00 shows the success banner until about 10:00:05,
                // when the Tick handler restores the editing banner.
                xTimerMensagem.Interval = new TimeSpan(0, 0, 5);
                xTimerMensagem.Tick += new EventHandler((s, e) =>
                {
                    LblEdicaoTela.Text = "Você está editando este registro";
                    ImgEdicaoTela.Source = new BitmapImage(new Uri("pack://application:,,,/Images/Mini/editar_32.png"));
                    xTimerMensagem.Stop();
                });
                xTimerMensagem.Start();
            }
        }

        private void Registro_Preencher()
        {
            // Clears the fields first so that no values from the previous record remain when the
            // lookup fails or IdLoja is 0.
            Registro_Limpar(false);

            if (IdLoja == 0) return;

            xLoj.IdLoja = IdLoja;
            xLoj.Registro_LocalizarID();

            if (xLoj.RetNumero == 1)
            {
                Configuracoes.MostrarMensagem(TituloTela, "O registro não pôde ser pesquisado. Detalhe: " + xLoj.RetTexto, Mensagem.TpMensagem.Alerta);
            }
            else
            {
                txtIdEmpresa.Text = xLoj.IdLoja.CString();
                txtCNPJ.Text = xLoj.Doc;
                // The CNPJ box is editable only while the loaded record has no document; once one
                // is stored, it is locked.
                txtCNPJ.IsEnabled = string.IsNullOrWhiteSpace(txtCNPJ.Text);
                txtIE.Text = xLoj.Ie;

                cmbRegimeTributario.SelectedValue = xLoj.Crt;
                // A null regime is shown as the 0 entry, matching how
                // Registro_PreenchePropriedades stores 0.
                cmbTpRegimeIBSCBS.SelectedValue = xLoj.TpRegimeIBSCBS ?? 0;

                txtRazaoSocial.Text = xLoj.XNome;
                txtFantasia.Text = xLoj.Fant;
                txtFone.Text = xLoj.Fone;
                txtCep.Text = xLoj.Cep;
                txtEndereco.Text = xLoj.XLgr;
                txtNumero.Text = xLoj.Nro;
                txtComplemento.Text = xLoj.XCpl;
                txtBairro.Text = xLoj.XBairro;
                txtMunicipio.Text = xLoj.XMun;
                txtCodMun.Text = xLoj.CMun.CString();
                cmbUf.Text = xLoj.Uf;
                txtEmail.Text = xLoj.Email;
                txtSite.Text = xLoj.Site;
            };
        }

        /// <summary>
        /// Checks run in order and stop at the first failure, which puts focus on that box and
        /// shows an alert. The document must be filled and pass Funcoes.ValidaDocumento, and the
        /// message names both CPF and CNPJ.
        /// </summary>
        private bool Registro_VerificarCamposObrigatorios()
        {
            if (string.IsNullOrWhiteSpace(txtCNPJ.Text))
            {
                txtCNPJ.Focus();
                Configuracoes.MostrarMensagem(TituloTela, "Informe o CNPJ da Empresa.", Mensagem.TpMensagem.Alerta);
                return false;
            }

            if (!Funcoes.ValidaDocumento(txtCNPJ.Text))
            {
                txtCNPJ.Focus();
                Configuracoes.MostrarMensagem(TituloTela, "Informe um CPF/CNPJ válido.", Mensagem.TpMensagem.Alerta);
                return false;
            }

            if (string.IsNullOrWhiteSpace(txtRazaoSocial.Text))
            {
                txtRazaoSocial.Focus();
                Configuracoes.MostrarMensagem(TituloTela, "Informe a Razão Social da Empresa.", Mensagem.TpMensagem.Alerta);
                return false;
            }

            return true;
        }

        private void Registro_PreenchePropriedades()
        {
            // Carries the id shown in the form, or 0 after clearing, back into xLoj.
            xLoj.IdLoja = txtIdEmpresa.Text.CInt();
            xLoj.Doc = txtCNPJ.Text.ToAlphaNumericString();
            xLoj.Ie = txtIE.Text.CStringNumeros();

            xLoj.Crt = cmbRegimeTributario.SelectedValue.CInt();
            var vTpRegimeIBSCBS = cmbTpRegimeIBSCBS.SelectedValue.CInt();
            // For example, a selection of 0 stores null and a selection of 2 stores 2.
            xLoj.TpRegimeIBSCBS = vTpRegimeIBSCBS != 0 ? vTpRegimeIBSCBS : (int?)null;

            xLoj.XNome = txtRazaoSocial.Text;
            xLoj.Fant = txtFantasia.Text;
            xLoj.Fone = txtFone.Text.CStringNumeros();
            xLoj.Cep = txtCep.Text.CStringNumeros();
            xLoj.XLgr = txtEndereco.Text;
            xLoj.Nro = txtNumero.Text;
            xLoj.XCpl = txtComplemento.Text;
            xLoj.XBairro = txtBairro.Text;
            xLoj.XMun = txtMunicipio.Text;
            xLoj.CMun = txtCodMun.Text.CInt();
            xLoj.Uf = cmbUf.Text;
            xLoj.Email = txtEmail.Text;
            xLoj.Site = txtSite.Text;
        }

        private void Registro_BuscarCep()
        {
            // LocalizarCep reads txtCep and fills the address boxes and UF. On failure its message
            // is shown and focus stays put. On success focus jumps to the number box, which the
            // lookup does not fill.
            if (!Configuracoes.LocalizarCep(txtCep, txtEndereco, txtBairro, txtMunicipio, txtCodMun, cmbUf, out var msgErro))
            {
                Configuracoes.MostrarMensagem(TituloTela, msgErro, Mensagem.TpMensagem.Erro);
                return;
            }
            txtNumero.Focus();
        }

        private void Registro_BuscarCnpj()
        {
            try
            {
                // An empty box skips the length check and goes straight to the query.
                if (!string.IsNullOrWhiteSpace(txtCNPJ.Text))
                {
                    //Se entrada for um CNPJ, segue segue.
                    if (txtCNPJ.Text.ToAlphaNumericString().Length != 14)
                    {
                        Configuracoes.MostrarMensagem(TituloTela, "Tipo de Documento não Permite Consulta na SEFAZ - " + cmbUf.Text, Mensagem.TpMensagem.Alerta);
                        return;
                    }
                }

                // The UF currently chosen in cmbUf goes along with the document.
                var dados = Configuracoes.ConsultarDadosCnpjSefaz(txtCNPJ.Text, cmbUf.Text);

                // Here RetNumero 0 means success; only then are the returned values written over
                // the form's fields.
                if (dados.RetNumero == 0)
                {

                    txtIE.Text = dados.IE;
                    txtRazaoSocial.Text = dados.Nome;
                    txtEndereco.Text = dados.Lgr;
                    txtNumero.Text = dados.Nro;
                    txtComplemento.Text = dados.Cpl;
                    txtBairro.Text = dados.Bairro;
                    txtCodMun.Text = dados.cMun.ToString();
                    txtMunicipio.Text = dados.Mun;
                    txtCep.Text = dados.Cep;
                }
                else
                {
                    Configuracoes.MostrarMensagem(TituloTela, dados.RetTexto, Mensagem.TpMensagem.Alerta);
                    return;
                }
            }
            catch
            {
            }
            finally
            {
                // Runs on every path, including the early returns and caught exceptions, so the
                // CNPJ Enter path always ends in the Razão Social box.
                txtRazaoSocial.Focus();
            }
        }

        public void Show()
        {
            this.Focus();
            // The combo boxes are filled before Registro_Preencher, so its SelectedValue
            // assignments can find matching items.
            PreencheDrop.UF(cmbUf, true);
            PreencheDrop.CRT(cmbRegimeTributario, true);
            PreencheDrop.TpRegimeIBSCBS(cmbTpRegimeIBSCBS);

            Registro_Preencher();

            // Waits about 100 ms on a worker thread, then queues the focus call through the
            // Dispatcher, because WPF controls may only be touched from the thread that owns them.
            var t = new Thread(() => {
            System.Threading.Thread.Sleep(100);
                this.Dispatcher.BeginInvoke(new System.Action(() => {
                    txtCNPJ.Focus();
                }));
            });
            t.Start();
        }

        private void BtnSair_Click(object sender, RoutedEventArgs e)
        {
            FecharTela();
        }

        private void FecharTela()
        {
            OnFechou?.Invoke();
        }

        private void BtnSalvar_Click(object sender, RoutedEventArgs e)
        {
            Registro_Salvar();
        }

        private void btnBucarCep_Click(object sender, RoutedEventArgs e)
        {
            Registro_BuscarCep();
        }

        private void BtnConfiguracoes_Click(object sender, RoutedEventArgs e)
        {
            // Setting Tag to the panel sends later keys to it until its OnFechou clears Tag.
            this.Tag = CadConfiguracoes;
            // PdvClient is set to false before Show is called on the panel.
            CadConfiguracoes.PdvClient = false;
            CadConfiguracoes.Show();
            CadConfiguracoes.Visibility = Visibility.Visible;
        }

        private void btnBucarCnpj_Click(object sender, RoutedEventArgs e)
        {
            Registro_BuscarCnpj();
        }

        /// <summary>
        /// While Tag is null, Enter and Escape are handled here. When Tag holds a panel that
        /// implements IKeyDown, the whole event goes to it. In either case this form acts on no key
        /// while a panel is open.
        /// </summary>
        public void ManipulaTeclaForm(KeyEventArgs e)
        {
            if (Tag == null)
            {
                switch (e.Key)
                {
                    case Key.Return:
                        {
                            if ((Keyboard.FocusedElement as UIElement) != null)
                            {
                                if ((Keyboard.FocusedElement as UIElement) is TextBox)
                                {
                                    TraversalRequest request = new TraversalRequest(FocusNavigationDirection.Next);
                                    // Chooses the Enter behaviour by the name of the focused text
                                    // box.
                                    switch ((((Keyboard.FocusedElement as UIElement) as TextBox).Name))
                                    {
                                        case "txtCNPJ":
                                            // Compares against xAuxFocus, which the CNPJ GotFocus
                                            // handler fills from txtCNPJ.
                                            if (xAuxFocus != txtCNPJ.Text)
                                            {
                                                Registro_BuscarCnpj();
                                            }
                                            else
                                            {
                                                (Keyboard.FocusedElement as UIElement).MoveFocus(request);
                                            }
                                            break;
                                        case "txtCep":
                                            // If the CEP is unchanged since the box got focus,
                                            // Enter moves on; otherwise it runs a lookup. For
                                            // example, focus on 01000000, typing 01310100 and
                                            // pressing Enter starts a lookup.
                                            if (xAuxFocus == txtCep.Text)
                                            {
                                                (Keyboard.FocusedElement as UIElement).MoveFocus(request);
                                            }
                                            else
                                            {
                                                Registro_BuscarCep();
                                            }
                                            break;

                                        default:
                                            (Keyboard.FocusedElement as UIElement).MoveFocus(request);
                                            break;
                                    }
                                }
                                else
                                {
                                    // Controls other than text boxes simply pass focus to the next
                                    // control.
                                    TraversalRequest request = new TraversalRequest(FocusNavigationDirection.Next);
                                    (Keyboard.FocusedElement as UIElement).MoveFocus(request);
                                }
                            }

                            // Enter is marked handled whatever has focus, including when nothing
                            // does.
                            e.Handled = true;
                            break;
                        }
                    case Key.Escape:
                        // Escape only raises OnFechou; the form itself is not hidden here.
                        FecharTela();
                        e.Handled = true;
                        break;
                }
            }
            else if (Tag is IKeyDown)
            {
                (Tag as IKeyDown).ManipulaTeclaForm(e);
            }
        }

        private void txtCNPJ_GotFocus(object sender, RoutedEventArgs e)
        {
            // Stores the CNPJ text, so the Enter check for CNPJ compares against the CNPJ value.
            xAuxFocus = txtCNPJ.Text;
        }

        private void txtCep_GotFocus(object sender, RoutedEventArgs e)
        {
            // Records the CEP on entry so the Enter check can tell whether it was edited.
            xAuxFocus = txtCep.Text;
        }

        public void Registro_Display()
        {
            var ModeloDisplay = Code.clDispositivos.Display.ModeloDisplay;
            switch (ModeloDisplay)
            {
                case JalviVan.Dispositivos.Display.clDisplay.TpModeloDisplay.LCD:
                    break;
            }
        }

        private void BtnAcoes_Click(object sender, RoutedEventArgs e)
        {
            // Any state other than Collapsed, Hidden included, switches the menu to Collapsed.
            if (MnuOpcoes.Visibility == Visibility.Collapsed)
                MnuOpcoes.Visibility = Visibility.Visible;
            else
                MnuOpcoes.Visibility = Visibility.Collapsed;
        }

        private void BtnIntegracoes_Click(object sender, RoutedEventArgs e)
        {
            // Works like the configurations button but sets no option on the panel before showing
            // it.
            this.Tag = CadIntegracoes;
            CadIntegracoes.Show();
            CadIntegracoes.Visibility = Visibility.Visible;
        }
    }
}
